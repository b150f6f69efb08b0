/*
 * Declares SqliteCommand factories that report, per integer id, a named column's value or whether
 * a named filter matched.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IUniversalReportCommands
{
    SqliteCommand ReportUniversalColumnValueCommand( int id, string name, string value );
    SqliteCommand ReportUniversalFilterMatchedCommand( int id, string name, bool value );
}
