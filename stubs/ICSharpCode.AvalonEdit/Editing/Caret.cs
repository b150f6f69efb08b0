// Stand-in for AvalonEdit's Caret (the library is not served by NuGet here): an offset in the
// document and its rectangle in the text view.
using System.Windows;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Editing;

public sealed class Caret {
	private readonly TextView _textView;
	private int _offset;

	internal Caret(TextView textView) {
		_textView = textView;
	}

	/// <summary>Kept within the document: a value past its end gives the end.</summary>
	public int Offset {
		get => Math.Min(_offset, _textView.Document?.TextLength ?? 0);
		set => _offset = Math.Clamp(value, 0, _textView.Document?.TextLength ?? 0);
	}

	/// <summary>The caret's rectangle, relative to the text view: one line high, at the end of the text before the caret.</summary>
	public Rect CalculateCaretRectangle() {
		string before = _textView.Document?.GetText(0, Offset) ?? "";
		string[] lines = before.ReplaceLineEndings("\n").Split('\n');
		var lastLine = _textView.Format(lines[^1]);
		double lineHeight = _textView.Format("").Height;
		return new Rect(lastLine.WidthIncludingTrailingWhitespace, (lines.Length - 1) * lineHeight, 0, lineHeight);
	}
}
