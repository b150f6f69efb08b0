/*
 * Each member returns a SqliteCommand for an integer id and one family-table value. Instance
 * counts are uint, yes/no flags are bool, names are strings and the item index is int.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IFamilyTableReportCommands
 {
    /// <summary>
    /// Counts are uint, so a negative count cannot be passed.
    /// </summary>
    SqliteCommand ReportFamilyTableNumFirstLevelInstancesCommand(int id, uint value);

    SqliteCommand ReportFamilyTableTotalNumInstancesCommand(int id, uint value);

    SqliteCommand ReportFamilyTableNumLockedInstancesCommand(int id, uint value);

    SqliteCommand ReportFamilyTableNumUnregenInstancesCommand(int id, uint value);

    SqliteCommand ReportFamilyTableIsRecursiveCommand(int id, bool value);

    SqliteCommand ReportFamilyTableItemIndexCommand(int id, int value);

    SqliteCommand ReportFamilyTableInstanceNameCommand(int id, string value);

    SqliteCommand ReportFamilyTableFullNameCommand(int id, string value);

    SqliteCommand ReportFamilyTableHasSubFamilyTableCommand(int id, bool value);

    SqliteCommand ReportFamilyTableNumberOfSubInstancesCommand(int id, uint value);

    SqliteCommand ReportFamilyTableIsUnregeneratedCommand(int id, bool value);

    SqliteCommand ReportFamilyTableIsLockedCommand(int id, bool value);
}
