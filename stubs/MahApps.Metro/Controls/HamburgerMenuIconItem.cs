// Stand-in for MahApps.Metro's HamburgerMenuIconItem (the library is not served by NuGet here): a
// menu entry whose Tag holds the page it opens.
namespace MahApps.Metro.Controls;

public class HamburgerMenuIconItem {
	public object? Tag { get; set; }
}
