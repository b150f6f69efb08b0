/*
 * Each member returns a SqliteCommand for an integer id and one value. The item index takes an
 * int, and every other entry takes a string, including the annotations-enabled and
 * supplemental-geometry-enabled flags, which are strings here rather than bool.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface ICombinedStatesReportCommands
{
    SqliteCommand ReportCombinedStatesItemIndexCommand(int id,int value);
    SqliteCommand ReportCombinedStatesCombStateNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesOrientationNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesSimprepNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesStyleStateNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesXsecNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesExplodeStateNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesLayerStateNameCommand(int id,string value);
    SqliteCommand ReportCombinedStatesAnnotationsEnabledCommand(int id,string value);
    SqliteCommand ReportCombinedStatesSupplementalGeometryEnabledCommand(int id,string value);
}
