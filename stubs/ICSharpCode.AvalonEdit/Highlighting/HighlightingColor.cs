// Stand-in for AvalonEdit's HighlightingColor (the library is not served by NuGet here): the looks
// of one named colour.
using System.Windows;
using System.Windows.Media;

namespace ICSharpCode.AvalonEdit.Highlighting;

public class HighlightingColor {
	public HighlightingBrush? Foreground { get; set; }

	public HighlightingBrush? Background { get; set; }

	public FontFamily? FontFamily { get; set; }

	public FontWeight? FontWeight { get; set; }
}
