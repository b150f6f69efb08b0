// Stand-in for MahApps.Metro's HamburgerMenuIconItem (the library is not served by NuGet here): a
// menu entry with a label whose Tag holds the page it opens.
namespace MahApps.Metro.Controls;

public class HamburgerMenuIconItem {
	public string? Label { get; set; }

	public object? Tag { get; set; }

	public override string ToString() => Label ?? "";
}
