// Stand-in for AvalonEdit's SearchPanel (the library is not served by NuGet here): Install gives the
// text area a search panel that can be styled; the panel is not shown and does not search.
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Search;

public class SearchPanel : Control {
	public static SearchPanel Install(TextArea textArea) => new();
}
