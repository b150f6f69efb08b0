/*
 * Holds one drawing data report entry read from a JSON element. After the base constructor, each
 * value is read under a JSON key equal to its property name. Model names, views, symbols, notes
 * and out-of-sheet items are read as string lists and the sheet format as a string. Five counts
 * are read as integers and stored as long. ReportKind tags the entry as Kind.DrawingDataReport.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a drawing data report
/// </summary>
public sealed class DrawingDataReportEntry : ReportEntry
{
    public DrawingDataReportEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ActualModel = MaybeExpectStringValue(fromJson, "ActualModel");
        this.AllModels = MaybeExpectStringListValue(fromJson, "AllModels");
        this.AllModelsNotDisplayed = MaybeExpectStringListValue(fromJson, "AllModelsNotDisplayed");
        // The nullable integer read here becomes a long?, and a null stays null; for example,
        // NumSheets 3 is stored as 3L.
        var nSheets = MaybeExpectIntValue(fromJson, "NumSheets");
        this.NumSheets = nSheets == null ? null : (long?)nSheets;
        this.SheetFormat = MaybeExpectStringValue(fromJson, "SheetFormat");
        // nSheets is reused as the scratch variable for each later count, so NumDimensions,
        // NumDimensionsInSolids, NumViews and NumSymbols each go through the same read-then-widen
        // step.
        nSheets = MaybeExpectIntValue(fromJson, "NumDimensions");
        this.NumDimensions = nSheets == null ? null : (long?)nSheets;
        nSheets = MaybeExpectIntValue(fromJson, "NumDimensionsInSolids");
        this.NumDimensionsInSolids = nSheets == null ? null : (long?)nSheets;
        nSheets = MaybeExpectIntValue(fromJson, "NumViews");
        this.NumViews = nSheets == null ? null : (long?)nSheets;
        nSheets = MaybeExpectIntValue(fromJson, "NumSymbols");
        this.NumSymbols = nSheets == null ? null : (long?)nSheets;
        this.ViewLineDisplayStyle = MaybeExpectStringListValue(fromJson, "ViewLineDisplayStyle");
        this.ViewsOutsideSheet = MaybeExpectStringListValue(fromJson, "ViewsOutsideSheet");
        this.UsedSymbols = MaybeExpectStringListValue(fromJson, "UsedSymbols");
        this.SymbolPaths = MaybeExpectStringListValue(fromJson, "SymbolPaths");
        this.DetailNotes = MaybeExpectStringListValue(fromJson, "DetailNotes");
        this.DetailNotesFonts = MaybeExpectStringListValue(fromJson, "DetailNotesFonts");
        this.DetailNotesOutsideSheet = MaybeExpectStringListValue(fromJson, "DetailNotesOutsideSheet");
        this.DimensionsOutsideSheets = MaybeExpectStringListValue(fromJson, "DimensionsOutsideSheets");
    }

    public string? ActualModel { get; set; }

    public IList<string>? AllModels { get; set; }

    public IList<string>? AllModelsNotDisplayed { get; set; }

    public long? NumSheets { get; set; }

    public string? SheetFormat { get; set; }

    public long? NumDimensions { get; set; }

    public long? NumDimensionsInSolids { get; set; }

    public long? NumViews { get; set; }

    public long? NumSymbols { get; set; }

    public IList<string>? ViewLineDisplayStyle { get; set; }

    public IList<string>? ViewsOutsideSheet { get; set; }

    public IList<string>? UsedSymbols { get; set; }

    public IList<string>? SymbolPaths { get; set; }

    public IList<string>? DetailNotes { get; set; }

    public IList<string>? DetailNotesFonts { get; set; }

    public IList<string>? DetailNotesOutsideSheet { get; set; }

    public IList<string>? DimensionsOutsideSheets { get; set; }


    public override Kind ReportKind => Kind.DrawingDataReport;
}
