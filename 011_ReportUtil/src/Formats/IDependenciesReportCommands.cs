/*
 * Each member returns a SqliteCommand for an integer id and one value: an int for the item index
 * and a string for the five dependency entries.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IDependenciesReportCommands
{
    SqliteCommand ReportDependenciesItemIndexCommand(int id,int value);
    SqliteCommand ReportDependenciesAllDependencyCommand(int id,string value);
    SqliteCommand ReportDependenciesAllWithPathCommand(int id,string value);
    SqliteCommand ReportDependenciesOnlyPathCommand(int id,string value);
    SqliteCommand ReportDependenciesDependentLayoutCommand(int id,string value);
    SqliteCommand ReportDependenciesMissingDependencyCommand(int id,string value);
}
