/*
 * Each member returns a SqliteCommand for an integer id and one value. The item index is an int,
 * while mass, volume, gravity center, boundary box, surface area and inertia are all passed as
 * strings.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IGeometryPropertiesReportCommands
{
    SqliteCommand ReportGeometryPropertiesItemIndexCommand(int id,int value);
    SqliteCommand ReportGeometryPropertiesMassCommand(int id,string value);
    SqliteCommand ReportGeometryPropertiesVolumeCommand(int id,string value);
    SqliteCommand ReportGeometryPropertiesGravityCenterCommand(int id,string value);
    SqliteCommand ReportGeometryPropertiesBoundaryBoxCommand(int id,string value);
    SqliteCommand ReportGeometryPropertiesSurfaceAreaCommand(int id,string value);
    SqliteCommand ReportGeometryPropertiesInertiaCommand(int id,string value);
}
