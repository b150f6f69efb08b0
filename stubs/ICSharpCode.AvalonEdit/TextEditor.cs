// Stand-in for AvalonEdit's TextEditor (the library is not served by NuGet here): shows its
// document's text through its text area and raises TextChanged when the document changes. It does
// not take typing.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit;

public class TextEditor : ContentControl {
	public static readonly DependencyProperty DocumentProperty =
		DependencyProperty.Register(nameof(Document), typeof(TextDocument), typeof(TextEditor),
			new FrameworkPropertyMetadata(null, OnDocumentChanged));

	public TextEditor() {
		TextArea = new TextArea();
		Content = TextArea;
		Document = new TextDocument();
	}

	public event EventHandler? TextChanged;

	public TextArea TextArea { get; }

	public TextDocument Document {
		get => (TextDocument)GetValue(DocumentProperty);
		set => SetValue(DocumentProperty, value);
	}

	/// <summary>
	/// Read-only in this stub, unlike AvalonEdit, whose Text can also be set to replace the
	/// document's content.
	/// </summary>
	public string Text => Document?.Text ?? "";

	public int CaretOffset {
		get => TextArea.Caret.Offset;
		set => TextArea.Caret.Offset = value;
	}

	private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var editor = (TextEditor)d;
		if (e.OldValue is TextDocument oldDocument)
			oldDocument.TextChanged -= editor.OnDocumentTextChanged;
		if (e.NewValue is TextDocument newDocument)
			newDocument.TextChanged += editor.OnDocumentTextChanged;
		editor.TextArea.TextView.Document = e.NewValue as TextDocument;
		editor.OnDocumentTextChanged(editor, EventArgs.Empty);
	}

	private void OnDocumentTextChanged(object? sender, EventArgs e) {
		TextArea.TextView.InvalidateMeasure();
		TextArea.TextView.InvalidateVisual();
		TextChanged?.Invoke(this, EventArgs.Empty);
	}
}
