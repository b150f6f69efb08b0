// Stand-in for MahApps.Metro's MahAppsLibraryThemeProvider (the library is not served by NuGet
// here): the provider the program names for its library themes.
using ControlzEx.Theming;

namespace MahApps.Metro.Theming;

public class MahAppsLibraryThemeProvider : LibraryThemeProvider {
	public static MahAppsLibraryThemeProvider DefaultInstance { get; } = new();
}
