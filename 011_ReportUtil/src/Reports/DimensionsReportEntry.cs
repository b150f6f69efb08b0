/*
 * Holds one dimension report entry read from a JSON element. After the base constructor, each
 * value is read under a JSON key equal to its property name, using the reader that matches its
 * type: strings for the names, type and tolerance, doubles for the nominal and displayed values,
 * and booleans for the flags. ReportKind tags the entry as Kind.DimensionsReport.
 */
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a dimensions report
/// </summary>
public sealed class DimensionsReportEntry : ReportEntry
{
    public DimensionsReportEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ModelName = MaybeExpectStringValue(fromJson, "ModelName");
        this.DimensionName = MaybeExpectStringValue(fromJson, "DimensionName");
        this.DimensionType = MaybeExpectStringValue(fromJson, "DimensionType");
        this.NominalValue = MaybeExpectDoubleValue(fromJson, "NominalValue");
        this.DisplayedValue = MaybeExpectDoubleValue(fromJson, "DisplayedValue");
        this.IsBasic = MaybeExpectBoolValue(fromJson, "IsBasic");
        this.IsInspection = MaybeExpectBoolValue(fromJson, "IsInspection");
        // Tolerance is kept as text rather than as a number.
        this.Tolerance = MaybeExpectStringValue(fromJson, "Tolerance");
        this.ExplicitlyReportName = MaybeExpectBoolValue(fromJson, "ExplicitlyReportName");
    }

    public const string DIMENSION_NAME_COLUMN = "Dimension";

    public string? DimensionName { get; set; }

    public string? DimensionType { get; set; }

    public double? NominalValue { get; set; }

    public double? DisplayedValue { get; set; }

    public bool? IsBasic { get; set; }

    public bool? IsInspection { get; set; }

    public string? Tolerance { get; set; }

    public bool? ExplicitlyReportName { get; set; }

    public string? ModelName { get; set; }

    public override Kind ReportKind => Kind.DimensionsReport;
}
