using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Holds one row of the annotations report; each field is optional and read by name from the
/// entry's JSON object.
/// </summary>
public sealed class AnnotationsReportEntry : ReportEntry
{
    public AnnotationsReportEntry(JsonElement fromJson)
    : base(fromJson)
    {
        // Missing or non-matching fields come back as null here rather than failing the whole
        // entry.
        AnnotationId   = MaybeExpectUIntValue(fromJson,   "AnnotationId");
        AnnotationName = MaybeExpectStringValue(fromJson, "AnnotationName");
        AnnotationValue = MaybeExpectStringValue(fromJson, "AnnotationValue");
        AnnotationType = MaybeExpectStringValue(fromJson, "AnnotationType");
    }

    public override Kind ReportKind => Kind.AnnotationsReport;

    // May be null in case this isn't a BOM value:
    public uint ?AnnotationId { get; }

    // All of these may be null in case this is not an annotation of the kind a "text":
    public string AnnotationName { get; }

    public string AnnotationValue { get; }

    public string AnnotationType { get; }
}
