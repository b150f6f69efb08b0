// Stand-in for MahApps.Metro's HamburgerMenuItemCollection (the library is not served by NuGet
// here): the menu entries declared in XAML.
using System.Collections.ObjectModel;

namespace MahApps.Metro.Controls;

public class HamburgerMenuItemCollection : ObservableCollection<HamburgerMenuIconItem> {
}
