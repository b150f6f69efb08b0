// Stand-in for ControlzEx's ThemeManager (the library is not served by NuGet here): registers
// themes and swaps the applied theme's resources in an application's merged dictionaries.
using System.Windows;

namespace ControlzEx.Theming;

public class ThemeManager {
	private Theme? _appliedTheme;

	public static ThemeManager Current { get; } = new();

	public Theme AddLibraryTheme(LibraryTheme libraryTheme) => new(libraryTheme);

	/// <summary>Removes the resources of the theme applied before and adds those of <paramref name="newTheme"/>; null leaves none applied.</summary>
	public void ChangeTheme(Application app, Theme? newTheme) {
		var dictionaries = app.Resources.MergedDictionaries;
		if (_appliedTheme is not null)
			dictionaries.Remove(_appliedTheme.LibraryTheme.Resources);
		if (newTheme is not null)
			dictionaries.Add(newTheme.LibraryTheme.Resources);
		_appliedTheme = newTheme;
	}
}
