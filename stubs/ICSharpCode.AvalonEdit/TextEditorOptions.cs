// Stand-in for AvalonEdit's TextEditorOptions (the library is not served by NuGet here): the options
// the tree sets.
namespace ICSharpCode.AvalonEdit;

public class TextEditorOptions {
	public bool EnableHyperlinks { get; set; } = true;

	public bool EnableEmailHyperlinks { get; set; } = true;
}
