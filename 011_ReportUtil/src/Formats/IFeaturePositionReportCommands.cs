/*
 * Returns a SqliteCommand for an integer id and a FeaturePositionsReportEntry.
 */
using Microsoft.Data.Sqlite;

using ReportUtil.Reports;

namespace ReportUtil.Formats;

public interface IFeaturePositionReportCommands
{
    public SqliteCommand ReportFeaturePositionCommand(int id, FeaturePositionsReportEntry entry);
}
