/*
 * Re-applies colors and font settings to the named colors of AvalonEdit highlighting definitions,
 * with one handler for Markdown and one for XML. Each handler looks up resource keys through
 * Application.Current, builds a fresh SimpleHighlightingBrush for each named color and writes it
 * into the definition passed in, changing that definition in place. Every color lookup falls back
 * to black when there is no current application or no resource with that key.
 */
using ICSharpCode.AvalonEdit.Highlighting;
using System.Windows;
using System.Windows.Media;

namespace ModelProcessor.Themes.SyntaxHighlighting;


public static class ThemeChangedHandlers {
    /// <summary>
    /// Assumes the definition contains Code, BlockQuote, Link, Image, LineBreak and Heading1 to
    /// Heading6, since each GetNamedColor result is dereferenced without a check.
    /// </summary>
    public static void MarkdownThemeChangedHandler(IHighlightingDefinition SyntaxHighlightingDefinition) {
        // Uses as instead of a cast with a fallback, so a missing or non-FontFamily resource sets
        // the font family to null rather than failing.
        SyntaxHighlightingDefinition.GetNamedColor("Code").FontFamily = Application.Current?.TryFindResource("MonospaceRegularFont") as FontFamily;
        // TryFindResource yields null for an unknown key, ?. yields null when there is no
        // application, and ?? then substitutes black. The cast to Color throws
        // InvalidCastException if the key names a resource of another type, such as a brush.
        SyntaxHighlightingDefinition.GetNamedColor("Code").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_String") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("BlockQuote").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Comment") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Link").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_GlobalFunctions") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Image").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Regex") ?? Colors.Black));
        // This is the only line that sets a background, and it uses the key silver.
        SyntaxHighlightingDefinition.GetNamedColor("LineBreak").Background = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("silver") ?? Colors.Black));
        // All six heading levels read the same key, but each gets its own brush instance.
        SyntaxHighlightingDefinition.GetNamedColor("Heading1").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Heading") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Heading2").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Heading") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Heading3").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Heading") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Heading4").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Heading") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Heading5").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Heading") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Heading6").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Heading") ?? Colors.Black));
        // Bold is fixed rather than taken from resources, so repeated calls set the same weight.
        SyntaxHighlightingDefinition.GetNamedColor("Heading1").FontWeight = FontWeights.Bold;
        SyntaxHighlightingDefinition.GetNamedColor("Heading2").FontWeight = FontWeights.Bold;
        SyntaxHighlightingDefinition.GetNamedColor("Heading3").FontWeight = FontWeights.Bold;
        SyntaxHighlightingDefinition.GetNamedColor("Heading4").FontWeight = FontWeights.Bold;
        SyntaxHighlightingDefinition.GetNamedColor("Heading5").FontWeight = FontWeights.Bold;
        SyntaxHighlightingDefinition.GetNamedColor("Heading6").FontWeight = FontWeights.Bold;

        return;
    }

    /// <summary>
    /// Sets foregrounds only. Each key is the named color's name with the SyntaxHighlightingColor_
    /// prefix, and the Comment key is the one the Markdown handler uses for BlockQuote.
    /// </summary>
    public static void XmlThemeChangedHandler(IHighlightingDefinition SyntaxHighlightingDefinition) {
        SyntaxHighlightingDefinition.GetNamedColor("Comment").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Comment") ?? Colors.Black));

        SyntaxHighlightingDefinition.GetNamedColor("CData").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_CData") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("DocType").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_DocType") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("XmlDeclaration").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_XmlDeclaration") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("XmlTag").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_XmlTag") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("AttributeValue").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_AttributeValue") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("AttributeName").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_AttributeName") ?? Colors.Black));
        SyntaxHighlightingDefinition.GetNamedColor("Entity").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_Entity") ?? Colors.Black));
        // BrokenEntity has its own key, so it can be colored apart from Entity. If both keys are
        // absent, both end up black and look the same.
        SyntaxHighlightingDefinition.GetNamedColor("BrokenEntity").Foreground = new SimpleHighlightingBrush((Color)(Application.Current?.TryFindResource("SyntaxHighlightingColor_BrokenEntity") ?? Colors.Black));
    }
}
