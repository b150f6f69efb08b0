// Stand-in for AvalonEdit's TextArea (the library is not served by NuGet here): holds the text view
// that shows the text, and the caret.
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Editing;

public class TextArea : ContentControl {
	public TextArea() {
		TextView = new TextView();
		Content = TextView;
		Caret = new Caret(TextView);
	}

	public TextView TextView { get; }

	public Caret Caret { get; }
}
