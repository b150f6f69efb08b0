/*
 * Declares how SQLite commands are built for reporting a dimension's attributes, one method per
 * attribute, each taking the dimension's id and name plus that attribute's value.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IDimensionReportCommands
{
    SqliteCommand ReportDimensionTypeCommand(
        int dimId, string dimName, string dimType);

    SqliteCommand ReportDimensionNominalValueCommand(
        int dimId, string dimName, double dimValue);

    SqliteCommand ReportDimensionDisplayedValueCommand(
        int dimId, string dimName, double dimValue);

    SqliteCommand ReportDimensionIsBasicCommand(
        int dimId, string dimName, bool isBasic);

    SqliteCommand ReportDimensionIsInspectionCommand(
        int dimId, string dimName, bool isInspection);

    /// <summary>
    /// Tolerance arrives as a string, unlike the double nominal and displayed values.
    /// </summary>
    SqliteCommand ReportDimensionToleranceCommand(
        int dimId, string dimName, string dimTol);
}
