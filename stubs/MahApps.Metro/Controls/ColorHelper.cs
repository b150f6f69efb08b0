// Stand-in for MahApps.Metro's ColorHelper (the library is not served by NuGet here): reads a colour
// from "#RRGGBB" or "#AARRGGBB", or from its name in the given table.
using System.Globalization;
using System.Windows.Media;

namespace MahApps.Metro.Controls;

#pragma warning disable CS8714 // The callers' name table is keyed by Color?.

public static class ColorHelper {
	/// <summary>Returns null when the text is neither a colour code nor a name in <paramref name="colorNamesDictionary"/>.</summary>
	public static Color? ColorFromString(string? colorAsString, Dictionary<Color?, string>? colorNamesDictionary) {
		if (string.IsNullOrWhiteSpace(colorAsString))
			return null;
		if (colorAsString.Length is 7 or 9 && colorAsString[0] == '#'
		    && uint.TryParse(colorAsString.AsSpan(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint argb)) {
			if (colorAsString.Length == 7)
				argb |= 0xFF000000;
			return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
		}
		foreach (var (color, name) in colorNamesDictionary ?? [])
			if (string.Equals(name, colorAsString, StringComparison.OrdinalIgnoreCase))
				return color;
		return null;
	}
}
