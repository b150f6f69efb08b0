// Stand-in for AvalonEdit's highlighting brushes (the library is not served by NuGet here): a
// brush of one colour.
using System.Windows.Media;

namespace ICSharpCode.AvalonEdit.Highlighting;

public abstract class HighlightingBrush {
}

public sealed class SimpleHighlightingBrush : HighlightingBrush {
	public SimpleHighlightingBrush(Color color) {
		Color = color;
	}

	public Color Color { get; }
}
