/*
 * Each member returns a SqliteCommand for an integer id and one value: an int for the item index
 * and strings for the other four.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IBomBalloonReportCommands
{
    SqliteCommand ReportBomBalloonItemIndexCommand(int id, int value);
    SqliteCommand ReportBomBalloonSheetCommand(int id, string value);
    SqliteCommand ReportBomBalloonIndexCommand(int id, string value);
    SqliteCommand ReportBomBalloonPositionCommand(int id, string value);
    SqliteCommand ReportBomBalloonEnvelopeCommand(int id, string value);
}
