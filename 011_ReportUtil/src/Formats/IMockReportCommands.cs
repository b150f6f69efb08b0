/*
 * Its single member returns a SqliteCommand for two integers.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IMockReportCommands
{
    SqliteCommand ReportMockIdCommand(int id, int value);
}
