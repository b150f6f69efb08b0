/*
 * Each member returns a SqliteCommand for an integer id and one drawing-data value. The sheet,
 * dimension, view and symbol counts take long, and the item index takes int. Every other entry
 * takes a string, including the model, symbol, note and outside-sheet entries.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IDrawingDataReportCommands
{
    SqliteCommand ReportDrawingDataActualModelCommand(int id,string value);
    SqliteCommand ReportDrawingDataNumSheetsCommand(int id,long value);
    SqliteCommand ReportDrawingDataSheetFormatCommand(int id,string value);
    SqliteCommand ReportDrawingDataNumDimensionsCommand(int id,long value);
    SqliteCommand ReportDrawingDataNumDimensionsInSolidsCommand(int id,long value);
    SqliteCommand ReportDrawingDataNumViewsCommand(int id,long value);
    SqliteCommand ReportDrawingDataNumSymbolsCommand(int id,long value);
    /// <summary>
    /// ItemIndex is the only int value here; the five counts above use long.
    /// </summary>
    SqliteCommand ReportDrawingDataItemIndexCommand(int id,int value);
    SqliteCommand ReportDrawingDataAllModelCommand(int id,string value);
    SqliteCommand ReportDrawingDataAllModelNotDisplayedCommand(int id,string value);
    SqliteCommand ReportDrawingDataViewLineDisplayStyleCommand(int id,string value);
    SqliteCommand ReportDrawingDataViewOutsideSheetCommand(int id,string value);
    SqliteCommand ReportDrawingDataUsedSymbolCommand(int id,string value);
    SqliteCommand ReportDrawingDataSymbolPathCommand(int id,string value);
    SqliteCommand ReportDrawingDataDetailNoteCommand(int id,string value);
    SqliteCommand ReportDrawingDataDetailNoteFontCommand(int id,string value);
    SqliteCommand ReportDrawingDataDetailNoteOutsideSheetCommand(int id,string value);
    SqliteCommand ReportDrawingDataDimensionOutsideSheetCommand(int id,string value);
}
