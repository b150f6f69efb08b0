/*
 * Holds one BOM and balloons report entry read from a JSON element. After the base constructor,
 * the model name and four string lists are read under JSON keys equal to their property names, and
 * ReportKind tags the entry as Kind.BomBalloonReport.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a BOM+Balloons report
/// </summary>
public sealed class ReportBomBalloonsEntry : ReportEntry
{
    public ReportBomBalloonsEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ModelName = MaybeExpectStringValue(fromJson, "ModelName");
        this.Sheets = MaybeExpectStringListValue(fromJson, "Sheets");
        this.Indexes = MaybeExpectStringListValue(fromJson, "Indexes");
        this.Positions = MaybeExpectStringListValue(fromJson, "Positions");
        this.Envelopes = MaybeExpectStringListValue(fromJson, "Envelopes");
    }

    public IList<string> Sheets { get; set; }

    public IList<string> Positions { get; set; }
    public IList<string> Indexes { get; set; }

    public IList<string> Envelopes { get; set; }


    public string? ModelName { get; set; }


    public override Kind ReportKind => Kind.BomBalloonReport;
}
