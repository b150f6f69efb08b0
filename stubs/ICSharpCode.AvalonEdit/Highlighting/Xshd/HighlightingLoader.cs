// Stand-in for AvalonEdit's HighlightingLoader (the library is not served by NuGet here): reads the
// named colours of an .xshd file (their names and foregrounds); its rules are not read.
using System.Windows.Media;
using System.Xml;

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd;

public static class HighlightingLoader {
	public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager resolver) {
		var definition = new HighlightingDefinition();
		while (reader.Read()) {
			if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "Color" || reader.GetAttribute("name") is not { } name)
				continue;
			var color = definition.GetNamedColor(name);
			if (reader.GetAttribute("foreground") is { } foreground)
				color.Foreground = new SimpleHighlightingBrush((Color)ColorConverter.ConvertFromString(foreground));
		}
		return definition;
	}
}
