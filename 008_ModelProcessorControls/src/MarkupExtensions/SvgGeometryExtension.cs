/*
 * Turns an SVG application resource into a frozen WPF Geometry for use from XAML. ProvideValue
 * requires a non-blank Source and stores results per Source string in one static dictionary, so
 * later uses of the same text reuse the stored geometry. Loading reads the stream with DTDs
 * prohibited and rejects documents that hold other shape elements or any transform attribute. It
 * then unions the d data of every path into a single geometry, applying each path's fill-rule.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Markup;
using System.Windows.Media;

namespace ModelProcessorControls.MarkupExtensions;

[MarkupExtensionReturnType(typeof(Geometry))]
public sealed class SvgGeometryExtension : MarkupExtension
{
    private static readonly ConcurrentDictionary<string, Geometry> CACHE = new ConcurrentDictionary<string, Geometry>();

    public string Source { get; set; } = string.Empty;

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        ArgumentNullException.ThrowIfNull(serviceProvider);
        if (string.IsNullOrWhiteSpace(Source))
            throw new InvalidOperationException("An SVG resource URI is required.");

        // Keys are the raw Source text, so two spellings of the same URI load and cache
        // separately. A load that throws adds no entry, so the next use tries again.
        return CACHE.GetOrAdd(Source, LoadGeometry);
    }

    private static Geometry LoadGeometry(string source)
    {
        using Stream stream = (System.Windows.Application.GetResourceStream(new Uri(source, UriKind.RelativeOrAbsolute))
            ?? throw new InvalidOperationException($"The SVG resource '{source}' could not be found.")).Stream;

        using XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Prohibit,
            XmlResolver = null,
        });
        XDocument document = XDocument.Load(reader, LoadOptions.None);
        EnsureSupportedSvg(document, source);

        Geometry? geometry = null;
        foreach (XElement pathElement in document.Descendants().Where(element => element.Name.LocalName == "path"))
        {
            string? data = (string?)pathElement.Attribute("d");
            if (string.IsNullOrWhiteSpace(data)) continue;

            // Each parsed piece gets its fill rule and is frozen before it is combined, so the
            // combined result is built only from immutable parts.
            Geometry pathGeometry = Geometry.Parse(data).Clone();
            SetFillRule(pathGeometry, (string?)pathElement.Attribute("fill-rule"));
            pathGeometry.Freeze();
            // Paths accumulate in document order: three paths A, B and C give Union(Union(A, B),
            // C).
            geometry = geometry == null
                ? pathGeometry
                : new CombinedGeometry(GeometryCombineMode.Union, geometry, pathGeometry);
        }

        // A document whose path elements all lack non-blank d data also ends here.
        if (geometry == null)
            throw new FormatException($"The SVG resource '{source}' does not contain path geometry.");

        geometry.Freeze();
        return geometry;
    }

    private static void EnsureSupportedSvg(XDocument document, string source)
    {
        XElement? unsupportedElement = document.Descendants().FirstOrDefault(element => element.Name.LocalName is
            "circle" or "ellipse" or "polygon" or "line" or "rect" or "text" or "polyline" or "use");
        XElement? transformedElement = document.Descendants().FirstOrDefault(element => element.Attribute("transform") != null);
        if (unsupportedElement != null || transformedElement != null)
            throw new NotSupportedException($"The SVG resource '{source}' must contain only untransformed path elements.");
    }

    private static void SetFillRule(Geometry geometry, string? fillRule)
    {
        // Any value other than evenodd (compared ignoring case), including a missing attribute,
        // falls back to Nonzero, the SVG default.
        FillRule rule = string.Equals(fillRule, "evenodd", StringComparison.OrdinalIgnoreCase)
            ? FillRule.EvenOdd
            : FillRule.Nonzero;
        if (geometry is PathGeometry pathGeometry)
            pathGeometry.FillRule = rule;
        else if (geometry is StreamGeometry streamGeometry)
            streamGeometry.FillRule = rule;
    }
}
