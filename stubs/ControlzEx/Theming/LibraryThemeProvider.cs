// Stand-in for ControlzEx's LibraryThemeProvider (the library is not served by NuGet here): the base
// of the provider a library theme names.
namespace ControlzEx.Theming;

public abstract class LibraryThemeProvider {
}
