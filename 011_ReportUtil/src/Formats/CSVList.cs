/*
 * Collects report entries as cells keyed by model, parameter and dimension, then writes them as
 * one CSV table, after any rows read from an earlier report. Each Append override turns one kind
 * of entry into cells through the two Add helpers, which pass them to the shared PartialReport.
 * SaveToFile builds the table from that report on its first call and caches it, so entries
 * appended after the first save never reach a file. LoadFromPreviousFile has to run before
 * SaveToFile for the earlier rows to be written.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.Globalization;
using System.IO;
using System.Linq;
using ReportUtil.Reports;

namespace ReportUtil.Formats;

/// <summary>Creates a CSV list report: every parameter and every dimension of a model gets a row of
/// its own (keyed by the "Parameter" and "Dimension" columns), the other values of a model share a
/// row, and list values go down the rows, one item per row.</summary>
public sealed class CSVList : AbsCSVReportFormat, IMemoryReportFormat
{
    /// <summary>Rows are always keyed by model name; the "File name" column is dropped on saving
    /// unless IncludeFileNameInReport is set.</summary>
    private readonly PartialReport _report = new(true, false,
        ParameterReportEntry.PARAM_NAME_COLUMN, DimensionsReportEntry.DIMENSION_NAME_COLUMN);

    /// <summary>GetTable changes the report's rows in place, so it is built once.</summary>
    private IList<List<string>>? _table;

    /// <summary>Titles and rows of an earlier report, written before the new rows.</summary>
    private List<string> _previousTitles = [];
    /// <summary>
    /// Each earlier row stays paired with _previousTitles when saving, so its cells are found by
    /// title and not by position.
    /// </summary>
    private readonly List<List<string>> _previousRows = [];

    public CSVList() { }

    /// <summary>
    /// Passes the parsed command line to the base class; the parameterless constructor leaves the
    /// base defaults in place.
    /// </summary>
    public CSVList(ParseResult context) : base(context) { }

    /// <summary>
    /// Registers the CSVList subcommand with the same formatting options as CSV.
    /// </summary>
    public static Command BuildCommand()
    {
        // The options are static members inherited from the base class, so every command built
        // here adds the same option instances.
        var command = new Command("CSVList", "Generate a CSV list report");
        command.Add(LineBreakOption);
        command.Add(SeparatorOption);
        command.Add(EncodingOption);
        command.Add(SeparateModelsOption);
        command.Add(ReplaceDotOption);
        return command;
    }

    public override void LoadFromPreviousFile(string filename)
    {
        // FileMode.Open throws when the file does not exist, so a missing earlier report stops the
        // load instead of starting an empty list.
        using var fileStream = new FileStream(filename, FileMode.Open);
        LoadFromPreviousFile(fileStream);
    }

    /// <summary>
    /// Reads the title line and the rows of an earlier list report; blank lines are skipped.
    /// Columns are matched by title when the report is saved.
    /// </summary>
    public void LoadFromPreviousFile(Stream inStream)
    {
        // Disposing the reader also closes inStream, so the caller's stream cannot be read again
        // after this call.
        using var sr = new StreamReader(inStream, FileEncoding);
        while (sr.ReadLine() is { } line)
        {
            if (string.IsNullOrWhiteSpace(line))
            {
                continue;
            }
            // Each cell is trimmed, its outer quotes are removed, and doubled quotes become single
            // ones, undoing the quoting that SaveToFile writes.
            var cells = line.Split(Separator).Select(c => StripQuotes(c.Trim()).Replace("\"\"", "\"", StringComparison.Ordinal)).ToList();
            // Only the first non-blank line becomes the titles; every later line, including those
            // from a second call, is added as a row.
            if (_previousTitles.Count == 0)
            {
                _previousTitles = cells;
            }
            else
            {
                _previousRows.Add(cells);
            }
        }
    }

    public override void SaveToFile(string filename)
    {
        using var outStream = new FileStream(filename, FileMode.Create);
        SaveToFile(outStream);
    }

    public void SaveToFile(Stream outStream)
    {
        // The first row of the table holds the column titles and the remaining rows hold data,
        // which is why titles come from table[0] and rows from Skip(1).
        var table = _table ??= _report.GetTable();
        // Union keeps the earlier titles first and adds only new ones, e.g. earlier [A, B] and new
        // [B, C] give [A, B, C].
        var titles = _previousTitles.Union(table[0])
            .Where(t => IncludeFileNameInReport || t != PartialReport.MODEL_NAME_HEADER)
            .ToList();
        // Each row carries the titles of its own source, so with the example above an earlier row
        // [1, 2] is written as 1, 2, "" and a new row [3, 4] as "", 3, 4.
        var rows = _previousRows.Select(r => (titles: _previousTitles, row: r))
            .Concat(table.Skip(1).Select(r => (titles: table[0], row: r)));

        using var sw = new StreamWriter(outStream, FileEncoding);
        // The title line gets no line break before it, and every row writes its break first, so
        // the file ends without a trailing break.
        sw.Write(string.Join(Separator, titles.Select(t => "\"" + SanitizeCsvValue(t) + "\"")));
        // Starts as null, so the first row never gets a blank line before it.
        string? lastModel = null;
        foreach (var (rowTitles, row) in rows)
        {
            // Looks a title up in the row's own titles; a title that source lacks, or a row
            // shorter than its titles, yields an empty cell.
            string Cell(string title)
            {
                var i = rowTitles.IndexOf(title);
                return i >= 0 && i < row.Count ? row[i] : "";
            }

            sw.Write(LineBreak);
            // A blank line goes in where the model changes, not before the first row.
            var model = Cell(PartialReport.MODEL_NAME_HEADER);
            // The model is read through the row's own titles, so rows are still grouped by model
            // when the model-name column is left out of the output; earlier rows without that
            // column all read as "" and count as one model.
            if (SeparateModelsByEmptyLine && lastModel is not null && lastModel != model)
            {
                sw.Write(LineBreak);
            }
            lastModel = model;
            // Every cell, empty ones included, is quoted, so the column count is the same on every
            // line.
            sw.Write(string.Join(Separator, titles.Select(t => "\"" + SanitizeCsvValue(Cell(t)) + "\"")));
        }
        sw.Flush();
    }

    /// <summary>
    /// Adds one cell to the model's row; a null value adds nothing. Numbers are written in the
    /// invariant culture, e.g. 2.5 as "2.5".
    /// </summary>
    private void Add(ReportEntry entry, string header, object? value, string parameter = "", string dimension = "")
    {
        // A null value leaves the cell out entirely, while a non-formattable value such as a
        // string is written through ToString as it is.
        var text = value switch
        {
            null => null,
            bool b => SanitizeCsvValue(b),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString(),
        };
        if (text is not null)
        {
            // Empty parameter and dimension keys put the cell on the model's shared row; a
            // non-empty key gives it the row of that parameter or dimension.
            _report.AddCell(header, entry.ModelFile, text, parameter, dimension);
        }
    }

    private void Add(ReportEntry entry, string header, IEnumerable<string>? values)
    {
        // An argument typed as a string sequence binds to this overload rather than the object
        // one, and its items are passed on as one list cell; a null sequence adds nothing.
        if (values is not null)
        {
            _report.AddCell(header, entry.ModelFile, values, "", "");
        }
    }

    #region Action Appenders..
    protected override void AppendParameterReportEntry(ParameterReportEntry entry)
    {
        // Every column of this entry is keyed by the parameter name, so each parameter's values
        // share one row, and a missing title is keyed as "".
        var name = entry.ParameterTitle ?? "";
        Add(entry, "Value", entry.ParameterValue, name);
        Add(entry, "Type", entry.ParameterType, name);
        Add(entry, "Designated", entry.ParameterDesignated, name);
        Add(entry, "Description", entry.ParameterDescription, name);
        Add(entry, "Relation driven", entry.ParameterRelated, name);
        Add(entry, "Restriction type", entry.ParameterRestricted, name);
        Add(entry, "Unit", entry.ParameterUnit, name);
    }

    protected override void AppendDimensionsReportEntry(DimensionsReportEntry entry)
    {
        var name = entry.DimensionName ?? "";
        // Uses the same "Type" header as parameter entries; here the name goes in the dimension
        // argument, which keeps the dimension rows apart from the parameter rows.
        Add(entry, "Type", entry.DimensionType, "", name);
        Add(entry, "Nominal Value", entry.NominalValue, "", name);
        Add(entry, "Displayed Value", entry.DisplayedValue, "", name);
        Add(entry, "Is Basic", entry.IsBasic, "", name);
        Add(entry, "Is Inspection", entry.IsInspection, "", name);
        Add(entry, "Tolerance", entry.Tolerance, "", name);
    }

    protected override void AppendModelDataReportEntry(ModelDataReportEntry entry)
    {
        Add(entry, "Model Name", entry.ModelName);
        Add(entry, "Model Name without Generic", entry.ModelNameWithoutGeneric);
        Add(entry, "File Version", entry.FileVersion);
        Add(entry, "Common Name", entry.CommonName);
        Add(entry, "File Name", entry.ReportedFileName);
        Add(entry, "Path", entry.ReportedPath);
        Add(entry, "Size", entry.ReportedSize);
        Add(entry, "Date", entry.Date);
        Add(entry, "Is Modified", entry.IsModified);
        Add(entry, "Accuracy", entry.Accuracy);
        Add(entry, "Tolerance", entry.Tolerance);
        Add(entry, "Unit System", entry.UnitSystem);
        Add(entry, "Generic Name", entry.GenericName);
        Add(entry, "Density", entry.Density);
        Add(entry, "Number of Features", entry.NumberOfFeatures);
        Add(entry, "Regeneration Status", entry.RegenerationStatus);
        Add(entry, "First number of Features", entry.FirstNFeatures);
        Add(entry, "Flexible Features", entry.FlexibleFeatures);
        Add(entry, "Cross Sections", entry.CrossSections);
        Add(entry, "Patterns", entry.Patterns);
        Add(entry, "Simplified Representations", entry.SimplifiedRepresentations);
        // One matrix row per report row.
        Add(entry, "View Transformation", entry.CurrentViewTransformationMatrix?.Select(line => FlattenMatrix(line is null ? [] : [line])));
    }

    protected override void AppendDrawingDataReportEntry(DrawingDataReportEntry entry)
    {
        Add(entry, "Actual model", entry.ActualModel);
        // With a sheet format the header names it, e.g. format "A3" gives "Number of sheets in
        // A3", so each format gets a column of its own.
        Add(entry, entry.SheetFormat is null ? "Number of sheets" : $"Number of sheets in {entry.SheetFormat}", entry.NumSheets);
        Add(entry, "Number of shown drawing dimensions", entry.NumDimensions);
        Add(entry, "Number of shown solid dimensions", entry.NumDimensionsInSolids);
        Add(entry, "Number of views", entry.NumViews);
        Add(entry, "Number of symbols", entry.NumSymbols);
        Add(entry, "All models", entry.AllModels);
        Add(entry, "All models not displayed as view", entry.AllModelsNotDisplayed);
        Add(entry, "Sheet: Name: Line Display Style", entry.ViewLineDisplayStyle);
        Add(entry, "Sheet : View outside the sheet", entry.ViewsOutsideSheet);
        Add(entry, "Symbols", entry.UsedSymbols);
        Add(entry, "Symbol paths", entry.SymbolPaths);
        Add(entry, "Notes", entry.DetailNotes);
        Add(entry, "Fonts", entry.DetailNotesFonts);
        Add(entry, "Notes outside the sheet", entry.DetailNotesOutsideSheet);
        Add(entry, "Sheet : Dimension outside the sheet", entry.DimensionsOutsideSheets);
    }

    protected override void AppendRelationsReportEntry(RelationsReportEntry entry)
    {
        Add(entry, "Relations Failure State", entry.ModelRelationFailureState);
        Add(entry, "Post-Regen Relations Failure State", entry.ModelRelationPostRegenFailureState);
        Add(entry, "Relations", entry.ModelRelations);
        Add(entry, "Post-Regen Relations", entry.ModelPostRegenRelations);
    }

    protected override void AppendUniversalReportEntry(UniversalReportEntry entry)
    {
        // An entry without a column title has no header to go under and is skipped.
        if (entry.ColumnTitle is not null)
        {
            Add(entry, entry.ColumnTitle, entry.ColumnValue);
        }
    }

    protected override void AppendTestReport(ReportEntry.MockReportEntry entry) => Add(entry, "MockID", entry.MockId);

    protected override void AppendReportMaterialsEntry(MaterialsReportEntry entry)
    {
        Add(entry, "Current material", entry.CurrentMaterial);
        Add(entry, "All Materials", entry.AllMaterials);
    }

    protected override void AppendReportFeaturesEntry(FeaturesReportEntry entry)
    {
        Add(entry, "Number of Features", entry.NumberOfMatchingFeatures);
        // The column title carries the parameter name, e.g. "D1" gives "Feature Parameter D1"; the
        // cell is added only when the feature id and both parameter fields are set.
        if (entry.FeatureID is not null && entry.FeatureParameterName is not null && entry.FeatureParameterNameFeature is not null)
        {
            Add(entry, "Feature Parameter " + entry.FeatureParameterName, entry.FeatureParameterName);
        }
        // The title is built from the parameter name, e.g. "D1" gives "Feature Parameter D1
        // Value", and every listed field must be set or no cell is added.
        if (entry.FeatureID is not null && entry.FeatureParameterValue is not null &&
            entry.FeatureParameterValueFeature is not null && entry.FeatureParameterValueParamName is not null)
        {
            Add(entry, "Feature Parameter " + entry.FeatureParameterValueParamName + " Value", entry.FeatureParameterValue);
        }
        Add(entry, "Feature Names", entry.FeatureName);
        Add(entry, "Feature Ids", entry.FeatureIds);
        Add(entry, "Feature Types", entry.FeatureType);
    }

    protected override void AppendReportDependenciesEntry(DependenciesReportEntry entry)
    {
        Add(entry, "All dependencies", entry.AllDependencies);
        Add(entry, "All dependencies with path", entry.AllWithPath);
        Add(entry, "All dependency paths", entry.OnlyPaths);
        Add(entry, "Dependent from layouts", entry.DependentLayouts);
        Add(entry, "Missing Dependencies", entry.MissingDependencies);
    }

    protected override void AppendCombinedStatesReportEntry(CombinedStatesReportEntry entry)
    {
        Add(entry, "Combined View Names", entry.CombStateName);
        Add(entry, "Combined View Orientations", entry.OrientationName);
        Add(entry, "Combined View SimpReps", entry.SimprepName);
        Add(entry, "Combined View Style States", entry.StyleStateName);
        Add(entry, "Combined View Cross-Sections", entry.XsecName);
        Add(entry, "Combined View Explode States", entry.ExplodeStateName);
        Add(entry, "Combined View Layer States", entry.LayerStateName);
        Add(entry, "Combined View Annotations", entry.AnnotationsEnabled);
        Add(entry, "Combined View Suppl Geom", entry.SupplementalGeometryEnabled);
    }

    protected override void AppendBomBalloonsReportEntry(ReportBomBalloonsEntry entry)
    {
        Add(entry, "BOM Balloons Sheets", entry.Sheets);
        Add(entry, "BOM Balloons Indexes", entry.Indexes);
        Add(entry, "BOM Balloons Positions", entry.Positions);
        Add(entry, "BOM Balloons Envelopes", entry.Envelopes);
    }

    protected override void AppendLayersReportEntry(LayersReportEntry entry)
    {
        Add(entry, "Layer Names", entry.LayerName);
        Add(entry, "Layer Num Elements", entry.LayerNumElems);
        Add(entry, "Layer Statuses", entry.LayerStatus);
    }

    protected override void AppendGeometryPropertiesReportEntry(GeometryPropertiesEntry entry)
    {
        Add(entry, "Mass", entry.ReportMass);
        Add(entry, "Volume", entry.ReportVolume);
        Add(entry, "Gravity Center", entry.ReportGravityCenter);
        Add(entry, "Boundary Box", entry.ReportBoundaryBox);
        Add(entry, "Surface Area", entry.ReportSurfaceArea);
        Add(entry, "Inertia", entry.ReportInertia);
    }

    protected override void AppendFamilyTableReportEntry(FamilyTableReportEntry entry)
    {
        Add(entry, "Instances", entry.NumFirstLevelInstances);
        Add(entry, "Recursive Instances", entry.TotalNumInstances);
        Add(entry, "Locked Instances", entry.NumLockedInstances);
        Add(entry, "Unregenerated Instances", entry.NumUnregenInstances);
        Add(entry, "Multi-Level Family Table", entry.IsRecursive);
        Add(entry, "Instance Names", entry.InstanceNames);
        Add(entry, "Full Names", entry.FullNames);
        // Each flag is formatted with the same SanitizeCsvValue overload the single-value Add uses
        // for booleans, so list flags and single flags look alike.
        Add(entry, "Has Sub-Family Tables", entry.HasSubFamilyTables?.Select(b => SanitizeCsvValue(b)));
        Add(entry, "Number of Sub-Instances", entry.NumberOfSubInstances?.Select(n => $"{n}"));
        Add(entry, "Is Unregenerated", entry.IsUnregenerated?.Select(b => SanitizeCsvValue(b)));
        Add(entry, "Is Locked", entry.IsLocked?.Select(b => SanitizeCsvValue(b)));
    }

    protected override void AppendProProgramReportEntry(ProProgramReportEntry entry) => Add(entry, "Pro/PROGRAM Lines", entry.ProProgramLines);

    protected override void AppendAnnotationsReportEntry(AnnotationsReportEntry entry)
    {
        Add(entry, "Annotation Id", entry.AnnotationId);
        Add(entry, "Annotation Name", entry.AnnotationName);
        Add(entry, "Annotation Value", entry.AnnotationValue);
        Add(entry, "Annotation Type", entry.AnnotationType);
    }

    protected override void AppendDrawingFormatsReportEntry(DrawingFormatsReportEntry entry)
    {
        Add(entry, "Drawing Format", entry.Format);
        Add(entry, "Drawing Format Sheet Number", entry.SheetNumber);
        Add(entry, "Drawing Format Size", entry.Size);
    }

    protected override void AppendDrawingTablesReportEntry(DrawingTablesReportEntry entry)
    {
        Add(entry, "Table Column Header", entry.ColumnHeader);
        Add(entry, "Table Cell Content", entry.TableCellContent);
        Add(entry, "Table Sheet Number", entry.SheetNumber);
        Add(entry, "Table Page Count", entry.TablePageCount);
        // Each coordinate is written in the invariant culture, so positions keep "." as decimal
        // mark whatever the current culture is.
        Add(entry, "Table Position", entry.TablePosition?.Select(d => d.ToString(CultureInfo.InvariantCulture)));
    }

    protected override void AppendFeaturePositionsReportEntry(FeaturePositionsReportEntry entry)
    {
        Add(entry, "Component Path", entry.ComponentPath);
        Add(entry, "Feature ID", entry.FeatureID);
        Add(entry, "Feature Name", entry.FeatureName);
        Add(entry, "Reference Type", entry.ReferenceType);
        // One matrix row per report row.
        Add(entry, "Transformation Matrix", entry.TransformationMatrix?.Select(line => FlattenMatrix(line is null ? [] : [line])));
    }
    #endregion
}
