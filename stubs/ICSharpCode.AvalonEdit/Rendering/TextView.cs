// Stand-in for AvalonEdit's TextView (the library is not served by NuGet here): draws the document's
// text in the editor's font.
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Rendering;

public class TextView : FrameworkElement {
	internal TextDocument? Document { get; set; }

	/// <summary>The stand-in shows the whole text without scrolling, so the offset is always zero.</summary>
	public Vector ScrollOffset => default;

	internal FormattedText Format(string text) =>
		new(text, CultureInfo.CurrentCulture, FlowDirection,
			new Typeface(TextElement.GetFontFamily(this), TextElement.GetFontStyle(this), TextElement.GetFontWeight(this), TextElement.GetFontStretch(this)),
			TextElement.GetFontSize(this), TextElement.GetForeground(this), VisualTreeHelper.GetDpi(this).PixelsPerDip);

	protected override Size MeasureOverride(Size availableSize) {
		var text = Format(Document?.Text ?? "");
		return new Size(text.WidthIncludingTrailingWhitespace, text.Height);
	}

	protected override void OnRender(DrawingContext drawingContext) {
		drawingContext.DrawText(Format(Document?.Text ?? ""), new Point(0, 0));
	}
}
