// Stand-in for AvalonEdit's IHighlightingDefinition (the library is not served by NuGet here): a
// highlighting definition's named colours.
namespace ICSharpCode.AvalonEdit.Highlighting;

public interface IHighlightingDefinition {
	HighlightingColor GetNamedColor(string name);
}

/// <summary>Named colours are made when first asked for, so a theme can set any of them.</summary>
internal sealed class HighlightingDefinition : IHighlightingDefinition {
	private readonly Dictionary<string, HighlightingColor> _namedColors = new();

	public HighlightingColor GetNamedColor(string name) {
		if (!_namedColors.TryGetValue(name, out var color))
			_namedColors[name] = color = new HighlightingColor();
		return color;
	}
}
