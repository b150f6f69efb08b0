/*
 * Declares methods that each return a SqliteCommand built from an integer id and a value, for
 * reporting relation data.
 */
using Microsoft.Data.Sqlite;


namespace ReportUtil.Formats;

public interface IRelationsReportCommands
{
    SqliteCommand ReportRelationsItemIndexCommand( int id, int value );
    SqliteCommand ReportRelationsModelRelationCommand( int id, string value );
    /// <summary>
    /// Post-regen variants take the same parameters as their plain counterparts.
    /// </summary>
    SqliteCommand ReportRelationsModelPostRegenRelationCommand( int id, string value );
    SqliteCommand ReportRelationsModelRelationFailureStateCommand( int id, string value );
    SqliteCommand ReportRelationsModelRelationPostRegenFailureStateCommand( int id, string value );
}
