/*
 * Each member returns a SqliteCommand for an integer id and a value; all but the item index are
 * strings.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface ILayersReportCommands
{
    SqliteCommand ReportLayersItemIndexCommand(int id,int value);
    SqliteCommand ReportLayersLayerNameCommand(int id,string value);
    SqliteCommand ReportLayersLayerNumElemsCommand(int id,string value);
    SqliteCommand ReportLayersLayerStatusCommand(int id,string value);
}
