// Stand-in for AvalonEdit's HighlightingManager (the library is not served by NuGet here): the
// definitions by name. The built-in definitions the program asks for are present by name, with no
// rules.
namespace ICSharpCode.AvalonEdit.Highlighting;

public class HighlightingManager {
	private readonly Dictionary<string, IHighlightingDefinition> _definitions = new() {
		["MarkDownWithFontSize"] = new HighlightingDefinition(),
		["PowerShell"] = new HighlightingDefinition()
	};

	public static HighlightingManager Instance { get; } = new();

	/// <summary>Null when no definition has that name.</summary>
	public IHighlightingDefinition? GetDefinition(string name) => _definitions.GetValueOrDefault(name);

	public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting) {
		_definitions[name] = highlighting;
	}
}
