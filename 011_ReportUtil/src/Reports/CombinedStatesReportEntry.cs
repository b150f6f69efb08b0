/*
 * Holds the values of one combined-states report entry read from a JSON element. The base
 * constructor handles the common part. This constructor then reads the model name and nine string
 * lists, each under a JSON key equal to its property name. ReportKind tags the entry as
 * Kind.CombinedStatesReport.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a multi states report
/// </summary>
public sealed class CombinedStatesReportEntry : ReportEntry
{
    public CombinedStatesReportEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ModelName = MaybeExpectStringValue(fromJson, "ModelName");
        this.CombStateName = MaybeExpectStringListValue(fromJson, "CombStateName");
        this.OrientationName = MaybeExpectStringListValue(fromJson, "OrientationName");
        this.SimprepName = MaybeExpectStringListValue(fromJson, "SimprepName");
        this.StyleStateName = MaybeExpectStringListValue(fromJson, "StyleStateName");
        this.XsecName = MaybeExpectStringListValue(fromJson, "XsecName");
        this.ExplodeStateName = MaybeExpectStringListValue(fromJson, "ExplodeStateName");
        this.LayerStateName = MaybeExpectStringListValue(fromJson, "LayerStateName");
        // The two Enabled fields are read as string lists like the names, not as booleans.
        this.AnnotationsEnabled = MaybeExpectStringListValue(fromJson, "AnnotationsEnabled");
        this.SupplementalGeometryEnabled = MaybeExpectStringListValue(fromJson, "SupplementalGeometryEnabled");
    }

    public IList<string> CombStateName { get; set; }

    public IList<string> OrientationName { get; set; }

    public IList<string> SimprepName { get; set; }

    public IList<string> StyleStateName { get; set; }

    public IList<string> XsecName { get; set; }

    public IList<string> ExplodeStateName { get; set; }

    public IList<string> LayerStateName { get; set; }

    public IList<string> AnnotationsEnabled { get; set; }

    public IList<string> SupplementalGeometryEnabled { get; set; }

    public string? ModelName { get; set; }


    public override Kind ReportKind => Kind.CombinedStatesReport;
}
