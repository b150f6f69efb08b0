// Stand-in for AvalonEdit's TextDocument (the library is not served by NuGet here): a plain text
// buffer with the members the tree calls, raising Changed, TextChanged and UpdateFinished after each
// edit.
using System.Text;

namespace ICSharpCode.AvalonEdit.Document;

public sealed class TextDocument {
	private readonly StringBuilder _text = new();

	public TextDocument() {
	}

	public TextDocument(string initialText) {
		_text.Append(initialText);
	}

	public event EventHandler<DocumentChangeEventArgs>? Changed;

	public event EventHandler? TextChanged;

	public event EventHandler? UpdateFinished;

	public string Text {
		get => _text.ToString();
		set => Replace(0, _text.Length, value);
	}

	public int TextLength => _text.Length;

	public char GetCharAt(int offset) => _text[offset];

	public string GetText(int offset, int length) => _text.ToString(offset, length);

	public void Insert(int offset, string text) => Replace(offset, 0, text);

	public void Remove(int offset, int length) => Replace(offset, length, "");

	public void Replace(int offset, int length, string text) {
		_text.Remove(offset, length);
		_text.Insert(offset, text);
		Changed?.Invoke(this, new DocumentChangeEventArgs(offset, length, text.Length));
		TextChanged?.Invoke(this, EventArgs.Empty);
		UpdateFinished?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>The lines of the text; a line's delimiter is "\r\n", "\n" or "\r", the last line has none.</summary>
	public IReadOnlyList<DocumentLine> Lines {
		get {
			var lines = new List<DocumentLine>();
			int start = 0;
			for (int i = 0; i < _text.Length; i++) {
				if (_text[i] != '\n' && _text[i] != '\r')
					continue;
				int delimiter = _text[i] == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n' ? 2 : 1;
				lines.Add(new DocumentLine(start, i - start, delimiter));
				i += delimiter - 1;
				start = i + 1;
			}
			lines.Add(new DocumentLine(start, _text.Length - start, 0));
			return lines;
		}
	}
}

public sealed record DocumentLine(int Offset, int Length, int DelimiterLength);

public sealed class DocumentChangeEventArgs(int offset, int removalLength, int insertionLength) : EventArgs {
	public int Offset { get; } = offset;
	public int RemovalLength { get; } = removalLength;
	public int InsertionLength { get; } = insertionLength;
}
