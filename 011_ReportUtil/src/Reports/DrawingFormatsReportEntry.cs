/*
 * Holds one drawing-formats report entry built from JSON: the base ReportEntry reads the element
 * first, then Format, SheetNumber and Size are read by their property names.
 */
using System.Text.Json;

namespace ReportUtil.Reports;

public sealed class DrawingFormatsReportEntry : ReportEntry
{
    public DrawingFormatsReportEntry(JsonElement fromJson)
    : base(fromJson)
    {
        Format = MaybeExpectStringValue(fromJson, "Format");
        SheetNumber = MaybeExpectUIntValue(fromJson, "SheetNumber");
        Size = MaybeExpectStringValue(fromJson, "Size");
    }

    public override Kind ReportKind => Kind.DrawingFormatsReport;

    public string Format { get; }

    public uint ?SheetNumber { get; }

    public string Size { get; }
}
