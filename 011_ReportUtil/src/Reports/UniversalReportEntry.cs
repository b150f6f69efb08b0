/*
 * Universal report entry: the common fields plus one column title and value pair from JSON.
 */
using System.Text.Json;

namespace ReportUtil.Reports;

public sealed class UniversalReportEntry : ReportEntry
{
	public override Kind ReportKind => Kind.UniversalReport;

	public string ColumnTitle { get; }
	public string ColumnValue { get; }
	public bool? FilterMatched { get; }

	public UniversalReportEntry(JsonElement fromJson) : base(fromJson)
	{
		ColumnTitle = ExpectStringValue(fromJson, "ColumnTitle");
		ColumnValue = ExpectStringValue(fromJson, "ColumnValue");
		// Null when the key is absent; a JSON null value throws.
		FilterMatched = MaybeExpectBoolValue(fromJson, "FilterMatched");
	}
}
