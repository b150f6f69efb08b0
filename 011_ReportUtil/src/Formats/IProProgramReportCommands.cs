/*
 * Returns SqliteCommands for an id plus an item index or a line.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IProProgramReportCommands
{
    SqliteCommand ReportProProgramItemIndexCommand(int id,int value);
    SqliteCommand ReportProProgramLineCommand(int id,string value);
}
