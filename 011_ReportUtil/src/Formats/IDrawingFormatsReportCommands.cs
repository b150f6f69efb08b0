/*
 * Returns a SqliteCommand for an integer id and a DrawingFormatsReportEntry.
 */
using Microsoft.Data.Sqlite;

using ReportUtil.Reports;

namespace ReportUtil.Formats;

public interface IDrawingFormatsReportCommands
{
    public SqliteCommand ReportDrawingFormatCommand(int id, DrawingFormatsReportEntry entry);
}
