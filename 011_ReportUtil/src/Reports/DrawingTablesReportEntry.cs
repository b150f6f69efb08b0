/*
 * Holds one drawing-tables report entry built from JSON. After the base ReportEntry constructor
 * runs, the column header, cell content, position list of doubles, sheet number and table page
 * count are read by their property names.
 */
using System.Text.Json;

namespace ReportUtil.Reports;

public sealed class DrawingTablesReportEntry : ReportEntry
{
    public DrawingTablesReportEntry(JsonElement fromJson)
    : base(fromJson)
    {
        ColumnHeader = MaybeExpectStringValue(fromJson, "ColumnHeader");
        TableCellContent = MaybeExpectStringValue(fromJson, "TableCellContent");
        TablePosition = MaybeExpectDoubleListValue(fromJson, "TablePosition");
        SheetNumber = MaybeExpectUIntValue(fromJson, "SheetNumber");
        TablePageCount = MaybeExpectUIntValue(fromJson, "TablePageCount");
    }

    public override Kind ReportKind => Kind.DrawingTablesReport;

    public string ColumnHeader { get; }

    public string TableCellContent { get; }

    public IList<double> TablePosition { get; }

    public uint ?SheetNumber { get; }

    public uint ?TablePageCount { get; }
}
