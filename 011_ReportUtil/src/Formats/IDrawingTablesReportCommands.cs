/*
 * Returns a SqliteCommand for an integer id and a DrawingTablesReportEntry.
 */
using Microsoft.Data.Sqlite;

using ReportUtil.Reports;

namespace ReportUtil.Formats;

public interface IDrawingTablesReportCommands
{
    public SqliteCommand ReportDrawingTableCommand(int id, DrawingTablesReportEntry entry);
}
