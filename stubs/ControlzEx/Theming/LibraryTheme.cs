// Stand-in for ControlzEx's LibraryTheme (the library is not served by NuGet here): the resource
// dictionary of one theme, read from its address when the theme is first applied.
using System.Windows;

namespace ControlzEx.Theming;

public class LibraryTheme {
	private readonly Uri _resourceAddress;
	private ResourceDictionary? _resources;

	public LibraryTheme(Uri resourceAddress, LibraryThemeProvider? libraryThemeProvider) {
		_resourceAddress = resourceAddress;
	}

	internal ResourceDictionary Resources => _resources ??= new ResourceDictionary { Source = _resourceAddress };
}
