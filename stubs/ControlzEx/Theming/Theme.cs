// Stand-in for ControlzEx's Theme (the library is not served by NuGet here): a theme made of one
// library theme.
namespace ControlzEx.Theming;

public class Theme {
	internal Theme(LibraryTheme libraryTheme) {
		LibraryTheme = libraryTheme;
	}

	internal LibraryTheme LibraryTheme { get; }
}
