/*
 * Collects report entries into a table with one row per model file and one column per (title,
 * action ID) header, then writes that table as a delimited text file with every cell wrapped in
 * double quotes. Each Append override takes its row from GetRowEntry, finds or creates a column
 * through GetHeader, and stores the entry's non-null fields as strings. A file saved earlier can
 * be read back first with LoadFromPreviousFile. Its headers go into _headers and its rows into
 * _previousValues, so a new save writes the old rows before the rows gathered in this run. Columns
 * keep the order in which they were first added. Loaded headers therefore come first, and saving
 * writes the rows from _previousValues and then those from _values.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.IO;
using System.Linq;
using ReportUtil.Reports;

namespace ReportUtil.Formats;

/// <summary>Creates a CSV Report from all files in the given directory. 
/// Every entry has a "file name" column, so every previously processed file will be included in a report, so you can create a report for the entire directory!</summary>
public sealed class CSV : AbsCSVReportFormat, IMemoryReportFormat
{
    /// <summary>The list of column headers we have observed while generating this report. Do not add to this manually, instead use GetHeader so duplicate detection works.</summary>
    private readonly List<Header> _headers = [];

    /// <summary>The values associated with each model.
    /// Read: File Name -> (Column Header -> Value).</summary>
    private readonly List<KeyValuePair<string, Dictionary<Header, string>>> _values = [];
    /// <summary>Group of rows loaded in the CSV </summary>
    private readonly List<List<KeyValuePair<string, Dictionary<Header, string>>>> _previousValues = [];

    /// <summary>
    /// Parameterless constructor, so the format can be created without parsed command-line options.
    /// </summary>
    public CSV() { }

    /// <summary>
    /// Hands the parsed command line to the base class, which is where option values such as the
    /// separator and encoding are expected to come from.
    /// </summary>
    public CSV(ParseResult context) : base(context) { }

    /// <summary>
    /// The 'new' modifier hides the base class's static BuildCommand, so only calls made through
    /// the CSV type reach this version. It returns a "CSV" subcommand.
    /// </summary>
    public static new Command BuildCommand()
    {
        var command = new Command("CSV", "Generate a CSV report");
        // Registers the five shared CSV options that are referenced here. The line-break,
        // separator and encoding values are used directly by the load and save code below.
        command.Add(LineBreakOption);
        command.Add(SeparatorOption);
        command.Add(EncodingOption);
        command.Add(SeparateModelsOption);
        command.Add(ReplaceDotOption);
        return command;
    }


    /// <summary>
    /// Reads a ".csvheader" file, one header per non-blank line, written as an ID and a title
    /// joined by the literal "|||||". It appends a Header to _headers for each line, in file order,
    /// so the titles can later be checked against the CSV's header row by position. It must run
    /// before LoadFromPreviousFile(Stream); otherwise every loaded column gets an empty ID.
    /// </summary>
    public void LoadFromPreviousFileHeaders(Stream inStream)
    {
        // Disposing the reader also closes the caller's stream, so the stream cannot be reused
        // after this call.
        using var sr = new StreamReader(inStream, FileEncoding);
        // The property pattern matches any non-null line, so the loop ends at end of stream.
        while (sr.ReadLine() is { } line)
        {
            // Blank or whitespace-only lines are skipped rather than treated as malformed.
            if (string.IsNullOrWhiteSpace(line))
            {
                continue;
            }
            // A line with no "|||||", or with more than one, yields a count other than 2 and is
            // rejected.
            var splits = line.Split("|||||");
            if (splits.Length != 2)
            {
                throw new InvalidCsvheaderException($"Invalid CSV Header Line: {line}");
            }
            // Both parts are trimmed, so whitespace around the separator does not end up in the ID
            // or the title.
            var id = splits[0].Trim();
            var title = splits[1].Trim();
            // The file-name column is not a real header in _headers. That matches
            // LoadFromPreviousFile, which always treats column 0 as the file name.
            if (id is "File name")
            {
                continue;
            }
            // The ID must contain a space after trimming. Everything up to and including the last
            // space is kept as the action ID. For example, "Step 2" gives last = 4 and an action
            // ID of "Step " with its trailing space.
            var last = id.LastIndexOf(' ');
            if (last == -1)
            {
                throw new InvalidCsvheaderException($"Invalid CSV Header ID: {id}");
            }
            // The range end is exclusive, so last + 1 keeps the space itself in the stored ID.
            var actionId = id[..(last + 1)];
            // Added directly rather than through GetHeader, so duplicate lines in the header file
            // produce duplicate positional headers.
            _headers.Add(new Header
            {
                Title = title,
                ID = actionId
            });

        }
    }

    /// <summary>
    /// Reads a saved CSV from a stream. It first checks the header row against _headers, or extends
    /// _headers with it, and then loads each data row into _previousValues. An empty or all-blank
    /// stream returns without changing anything.
    /// </summary>
    public void LoadFromPreviousFile(Stream inStream)
    {
        // Disposing the reader closes the caller's stream as well.
        using var sr = new StreamReader(inStream, FileEncoding);
        string line;
        // Skips leading blank lines until the first non-blank line, which is taken as the header
        // row.
        do
        {
            if ((line = sr.ReadLine()) is null)
            {
                // End of stream before any content: nothing is loaded and no exception is thrown.
                return;
            }
        } while (string.IsNullOrWhiteSpace(line));
        // Pairs each trimmed header cell with its column index. Index 0 is the file-name column,
        // so header cell i corresponds to _headers[i - 1].
        var fileNameRemovedHeaders = line.Split(Separator).Select((v, i) => (i, v.Trim()));
        foreach (var (i, header) in fileNameRemovedHeaders)
        {
            // Column 0 is skipped no matter what it contains; loading always assumes the first
            // column holds file names.
            if (i is 0)
            {
                continue;
            }
            // Each cell goes through StripQuotes before comparison, because SaveToFile writes
            // every header title inside double quotes.
            var hdr = AbsCSVReportFormat.StripQuotes(header);

            // If a header already exists at this position, for example one read from the
            // .csvheader file, its title must match this cell exactly with an ordinal comparison.
            // A match keeps the existing header and its action ID.
            if (_headers.Count > i - 1)
            {
                var foundHeader = _headers[i - 1];
                if (foundHeader.Title.Equals(hdr, StringComparison.Ordinal))
                {
                    continue;
                }
            }
            // A header exists at this position but its title differs, so the header file and the
            // CSV disagree and loading stops. _headers keeps the entries added so far.
            if (_headers.Count > i - 1)
                throw new InvalidCsvheaderException($"There was a mismatch between the csvheader file and the CSV file's content: Expected header \"{_headers[i - 1].Title}\" at column index {i}, got \"{hdr}\"");
            // This column is beyond every known header. It is added with an empty ID, and
            // GetHeader later reuses such ID-less headers for matching titles.
            _headers.Add(new Header
            {
                Title = hdr,
                ID = ""
            });
        }
        // Data rows: every remaining non-blank line becomes one row.
        while ((line = sr.ReadLine()) is not null)
        {
            if (string.IsNullOrWhiteSpace(line))
            {
                continue;
            }
            // now we need to parse values...
            var values = line.Split(Separator); // data rows use the same separator as the header row.
            // Each row must have exactly one cell per header plus the file-name cell. For example,
            // with 3 headers every row needs 4 cells, or an InvalidCsvFileException is thrown. The
            // split is plain, so a quoted value containing the separator changes the count.
            if (values.Length != _headers.Count + 1)
                throw new InvalidCsvFileException($"Expected each line of the CSV file to have {_headers.Count + 1} columns, got {values.Length}!\nHeaders: {string.Join(",", _headers.Select(header => header.ID + header.Title))}");
            // A new, empty group is created for every data line, so each group in _previousValues
            // holds exactly one row. Two lines with the same file name stay separate rows.
            _previousValues.Add([]);
            // Holds the stripped file name from cell 0, which keys the row for every later cell on
            // this line.
            var currentKey = "";
            foreach (var (i, value) in values.Select((v, i) => (i, v)))
            {
                if (i is 0)
                {
                    // The file name is stored without surrounding quotes, so it compares equal to
                    // the raw ModelFile values used by the appenders.
                    currentKey = AbsCSVReportFormat.StripQuotes(value);
                    continue;
                }
                // The group for this line is always the one added last.
                var values2 = _previousValues[_previousValues.Count - 1];
                // The first value cell creates the row in this line's group, and later cells on
                // the line find it again by file name.
                var rowEntry = GetRowEntry(currentKey, values2);
                rowEntry[_headers[i - 1]] = AbsCSVReportFormat.StripQuotes(value);
            }
        }
    }
    /// <summary>
    /// Loads a saved report from disk. If a sidecar file with the same base name and the extension
    /// ".csvheader" sits in the same directory, it is read first, so its action IDs are attached to
    /// the columns before the CSV is checked against them.
    /// </summary>
    public override void LoadFromPreviousFile(string filename)
    {
        // For example, "out/report.csv" gives "out/report.csvheader". Only the extension changes;
        // the directory and base name stay the same.
        var headerFileName = Path.Combine(new FileInfo(filename).Directory.FullName, Path.GetFileNameWithoutExtension(filename) + ".csvheader");
        if (File.Exists(headerFileName))
        {
            using var headerStream = File.OpenRead(headerFileName);
            // Header loading has to come first. Run the other way round, the CSV pass would create
            // ID-less headers, and the sidecar entries would then be appended after them instead
            // of matched by position.
            LoadFromPreviousFileHeaders(headerStream);
        }
        // FileMode.Open requires the CSV to exist, so a missing report file throws instead of
        // being created.
        using var fileStream = new FileStream(filename, FileMode.Open);
        LoadFromPreviousFile(fileStream);
    }

    /// <summary>
    /// Writes the report to a path. FileMode.Create replaces any existing file of that name.
    /// </summary>
    public override void SaveToFile(string filename)
    {
        using var outStream = new FileStream(filename, FileMode.Create);
        SaveToFile(outStream);
    }

    /// <summary>
    /// Writes the header row and then every row, loaded rows first and rows from this run after
    /// them. Each cell is quoted and passed through SanitizeCsvValue. Each row begins with
    /// LineBreak, so the output has no trailing line break after the last row.
    /// </summary>
    public void SaveToFile(Stream outStream)
    {
        // Seeds lastFileName with the key of the first row of the first group, so the empty-line
        // separation below never puts an extra blank line before the first row. With no rows at
        // all it is null and unused.
        var lastFileName = _previousValues
            .Concat(new []{_values})
            .Select((List<KeyValuePair<string, Dictionary<Header, string>>> v) =>
            {
                return v.Select((KeyValuePair<string, Dictionary<Header, string>> x) => x.Key).FirstOrDefault();
            })
            .FirstOrDefault();
        // Disposing the writer at the end of the method closes the caller's stream.
        using var sw = new StreamWriter(outStream, FileEncoding);
        // The file-name column is written only when IncludeFileNameInReport is set. A separator
        // follows it only if at least one header exists, so a report with no headers has no
        // trailing separator.
        if (IncludeFileNameInReport)
        {
            sw.Write("\"" + SanitizeCsvValue("File name") + "\"");
            if (_headers.Count > 0)
            {
                sw.Write(Separator);
            }
        }
        // Header titles are written in _headers order. Action IDs are not written to this file, so
        // they survive a reload only through a separate .csvheader file.
        sw.Write(string.Join(Separator, _headers.Select(h => "\"" + SanitizeCsvValue(h.Title) + "\"")));
        


        // The collection expression wraps _values as one more group, so loaded groups and this
        // run's rows are walked the same way and in that order.
        foreach (var currentValues in _previousValues.Concat([_values]))
        {
            foreach (var pair in currentValues)
            {
                // Ends the previous line (the header row for the first data row) before this row
                // is written.
                sw.Write(LineBreak);
                // When separation is on, a second line break, which leaves one empty line, goes
                // before any row whose file name differs from the row before it. For example, rows
                // for a, a, b give an empty line only before b.
                if (SeparateModelsByEmptyLine && lastFileName != pair.Key)
                {
                    sw.Write(LineBreak);
                    lastFileName = pair.Key;
                }
                // Mirrors the header row: the file name and its separator appear only when the
                // header row has the file-name column.
                if (IncludeFileNameInReport)
                {
                    sw.Write("\"" + SanitizeCsvValue(pair.Key) + "\"");
                    if (_headers.Count > 0)
                    {
                        sw.Write(Separator);
                    }
                }
                // Every header produces a cell, and headers this row never set produce an empty
                // quoted string, so all rows have the same number of columns as the header row.
                sw.Write(string.Join(Separator, _headers.Select(header => pair.Value.GetValueOrDefault(header, "")).Select(s => "\"" + SanitizeCsvValue(s) + "\"")));
            }

        }
        // Flushes the buffered writer before disposal so every written line reaches the stream.
        sw.Flush();
    }

    /// <summary>
    /// Returns the value dictionary for a file name in the given list, or in _values when no list
    /// is passed. If no entry exists yet, an empty one is appended first. The returned dictionary
    /// is the stored instance, so the caller's writes land directly in the row.
    /// </summary>
    private Dictionary<Header, string> GetRowEntry(string fileName, List<KeyValuePair<string, Dictionary<Header, string>>> list = null)
    {
        // Searches from the end with an ordinal comparison. If a list ever holds several entries
        // for one name, the most recently added one is used.
        var index = (list ?? _values).FindLastIndex(e => e.Key.Equals(fileName, StringComparison.Ordinal));
        // An unknown file name starts a new row at the end of the list, which keeps rows in the
        // order their files were first seen.
        if (index is -1)
        {
            (list ?? _values).Add(new KeyValuePair<string, Dictionary<Header, string>>(fileName, []));
            index = (list ?? _values).Count - 1;
        }
        // KeyValuePair is a struct, but its Value is a dictionary reference, so changes made
        // through the result are stored in the list.
        return (list ?? _values)[index].Value;

    }
    /// <summary>
    /// Returns the column for a title and action ID, creating it at the end of _headers only when
    /// neither an exact match nor a loaded ID-less column with the same title exists. Appenders
    /// must go through here so the same field for the same action keeps one column.
    /// </summary>
    private Header GetHeader(string title, string id)
    {
        // Whether Contains finds an existing header depends on how Header defines equality for
        // this candidate.
        var hdr = new Header{Title = title, ID = id};
        // An exact title and ID match returns the candidate itself, which is then used as the
        // dictionary key.
        if (!_headers.Contains(hdr))
        {
            // Columns loaded from a CSV without a .csvheader sidecar have an empty ID. For
            // example, a loaded "Mass" column takes a new "Mass" value from any action instead of
            // gaining a second "Mass" column.
            var noIdHeader = new Header{Title = title, ID = ""};
            if (_headers.Contains(noIdHeader)) // if we have MyParam Value, and suddenly we want to write MyParam Typ, we wouldn't have found a matching header because the title doesn't match.
                return noIdHeader;
            // New columns go after all existing ones, which fixes their position in the saved
            // file.
            _headers.Add(hdr);
        }
        return hdr;
    }

    #region Action Appenders..
    /// <summary>
    /// Writes up to seven columns for one parameter, each titled with the parameter title plus a
    /// suffix. For example, a parameter titled "Length" can give "Length Value" and "Length Unit".
    /// A null field leaves its column untouched for this row.
    /// </summary>
    protected override void AppendParameterReportEntry(ParameterReportEntry entry)
    {
        // Every appender below starts the same way. The row comes from _values, because the list
        // argument is null, and is keyed by the entry's ModelFile, so all entries for one file
        // fill a single row.
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ParameterValue is not null)
        {
            // Values go in unchanged here; SaveToFile sanitizes and quotes them when writing.
            // Setting the same header again for the same file overwrites the earlier value.
            var hdr = GetHeader(entry.ParameterTitle + " Value", entry.ActionID);
            rowEntry[hdr] = entry.ParameterValue ?? "";
        }
        if (entry.ParameterType is not null)
        {
            var hdr = GetHeader(entry.ParameterTitle + " Type", entry.ActionID);
            rowEntry[hdr] = entry.ParameterType ?? "";
        }
        if (entry.ParameterDesignated is not null)
        {
            // Unlike the sibling fields, this value is already passed through SanitizeCsvValue
            // when stored, and it passes through again on save.
            var hdr = GetHeader(entry.ParameterTitle + " Designated", entry.ActionID);
            rowEntry[hdr] = SanitizeCsvValue(entry.ParameterDesignated) ?? "";
        }
        if (entry.ParameterDescription is not null)
        {
            var hdr = GetHeader(entry.ParameterTitle + " Description", entry.ActionID);
            rowEntry[hdr] = entry.ParameterDescription ?? "";
        }
        if (entry.ParameterRelated is not null)
        {
            var hdr = GetHeader(entry.ParameterTitle + " Relation driven", entry.ActionID);
            rowEntry[hdr] = entry.ParameterRelated ?? "";
        }
        if (entry.ParameterRestricted is not null)
        {
            var hdr = GetHeader(entry.ParameterTitle + " Restriction type", entry.ActionID);
            rowEntry[hdr] = entry.ParameterRestricted ?? "";
        }
        if (entry.ParameterUnit is not null)
        {
            var hdr = GetHeader(entry.ParameterTitle + " Unit", entry.ActionID);
            rowEntry[hdr] = entry.ParameterUnit ?? "";
        }
    }

    /// <summary>
    /// Maps drawing statistics to fixed column titles. List fields are joined through
    /// FlattenStringList, and counts are formatted with string interpolation.
    /// </summary>
    protected override void AppendDrawingDataReportEntry(DrawingDataReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ActualModel is not null)
        {
            var hdr = GetHeader("Actual model", entry.ActionID);
            rowEntry[hdr] = entry.ActualModel ?? "";
        }
        if (entry.AllModels is not null)
        {
            var hdr = GetHeader("All models", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.AllModels) ?? "";
        }
        if (entry.AllModelsNotDisplayed is not null)
        {
            var hdr = GetHeader("All models not displayed as view", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.AllModelsNotDisplayed) ?? "";
        }
        // The sheet count is written only when present. Its column title depends on whether a
        // sheet format is also given.
        if (entry.NumSheets is not null)
        {
            if (entry.SheetFormat is not null)
            {
                // Each distinct format name becomes its own column. For example, NumSheets 3 with
                // format "A3" sets "Number of sheets in A3" to "3".
                var hdr = GetHeader($"Number of sheets in {entry.SheetFormat}", entry.ActionID);
                rowEntry[hdr] = $"{entry.NumSheets}";
            }
            else
            {
                var hdr = GetHeader("Number of sheets", entry.ActionID);
                rowEntry[hdr] = $"{entry.NumSheets}";
            }
        }
        if (entry.NumDimensions is not null)
        {
            var hdr = GetHeader("Number of shown drawing dimensions", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumDimensions}";
        }
        if (entry.NumDimensionsInSolids is not null)
        {
            var hdr = GetHeader("Number of shown solid dimensions", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumDimensionsInSolids}";
        }
        if (entry.NumViews is not null)
        {
            var hdr = GetHeader("Number of views", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumViews}";
        }
        if (entry.NumSymbols is not null)
        {
            var hdr = GetHeader("Number of symbols", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumSymbols}";
        }
        if (entry.ViewLineDisplayStyle is not null)
        {
            var hdr = GetHeader("Sheet: Name: Line Display Style", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ViewLineDisplayStyle) ?? "";
        }
        if (entry.ViewsOutsideSheet is not null)
        {
            var hdr = GetHeader("Sheet : View outside the sheet", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ViewsOutsideSheet) ?? "";
        }
        if (entry.UsedSymbols is not null)
        { 
            var hdr = GetHeader("Symbols", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.UsedSymbols) ?? "";
        }
        if (entry.SymbolPaths is not null)
        {
            var hdr = GetHeader("Symbol paths", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.SymbolPaths) ?? "";
        }
        if (entry.DetailNotes is not null)
        {
            var hdr = GetHeader("Notes", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.DetailNotes) ?? "";
        }
        if (entry.DetailNotesFonts is not null)
        {
            var hdr = GetHeader("Fonts", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.DetailNotesFonts) ?? "";
        }
        if (entry.DetailNotesOutsideSheet is not null)
        {
            var hdr = GetHeader("Notes outside the sheet", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.DetailNotesOutsideSheet) ?? "";
        }
        if (entry.DimensionsOutsideSheets is not null)
        {
            var hdr = GetHeader("Sheet : Dimension outside the sheet", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.DimensionsOutsideSheets) ?? "";
        }
    }

    /// <summary>
    /// Stores relation lists and their failure states for the model. Each non-null field gets its
    /// own column under this entry's action ID.
    /// </summary>
    protected override void AppendRelationsReportEntry(RelationsReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ModelRelations is not null)
        {
            var hdr = GetHeader("Relations", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ModelRelations) ?? "";
        }
        if (entry.ModelPostRegenRelations is not null)
        {
            var hdr = GetHeader("Post-Regen Relations", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ModelPostRegenRelations) ?? "";
        }
        if (entry.ModelRelationFailureState is not null)
        {
            var hdr = GetHeader("Relations Failure State", entry.ActionID);
            rowEntry[hdr] = entry.ModelRelationFailureState ?? "";
        }
        if (entry.ModelRelationPostRegenFailureState is not null)
        {
            var hdr = GetHeader("Post-Regen Relations Failure State", entry.ActionID);
            rowEntry[hdr] = entry.ModelRelationPostRegenFailureState ?? "";
        }
    }

    /// <summary>
    /// Generic entry where the caller supplies the column title. Both title and value must be
    /// non-null, otherwise nothing is written and no row change happens beyond creating the row.
    /// </summary>
    protected override void AppendUniversalReportEntry(UniversalReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ColumnTitle is not null && entry.ColumnValue is not null)
        {
            var hdr = GetHeader(entry.ColumnTitle, entry.ActionID);
            rowEntry[hdr] = entry.ColumnValue ?? "";
        }
    }

    /// <summary>
    /// Writes general model metadata, one fixed-title column per non-null field. Non-string values
    /// such as the version, size, density and feature count are formatted with string
    /// interpolation.
    /// </summary>
    protected override void AppendModelDataReportEntry(ModelDataReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ModelName is not null)
        {
            var hdr = GetHeader("Model Name", entry.ActionID);
            rowEntry[hdr] = entry.ModelName ?? "";
        }
        if (entry.ModelNameWithoutGeneric is not null)
        {
            var hdr = GetHeader("Model Name without Generic", entry.ActionID);
            rowEntry[hdr] = entry.ModelNameWithoutGeneric ?? "";
        }
        if (entry.FileVersion is not null)
        {
            var hdr = GetHeader("File Version", entry.ActionID);
            rowEntry[hdr] = $"{entry.FileVersion}";
        }
        if (entry.CommonName is not null)
        {
            var hdr = GetHeader("Common Name", entry.ActionID);
            rowEntry[hdr] = entry.CommonName ?? "";
        }
        if (entry.ReportedFileName is not null)
        {
            // This "File Name" column is an ordinary data column with its own action ID. It is
            // separate from the leading file-name column, whose header is the lowercase "File
            // name".
            var hdr = GetHeader("File Name", entry.ActionID);
            rowEntry[hdr] = entry.ReportedFileName ?? "";
        }
        if (entry.ReportedPath is not null)
        {
            var hdr = GetHeader("Path", entry.ActionID);
            rowEntry[hdr] = entry.ReportedPath ?? "";
        }
        if (entry.ReportedSize is not null)
        {
            var hdr = GetHeader("Size", entry.ActionID);
            rowEntry[hdr] = $"{entry.ReportedSize}";
        }
        if (entry.Date is not null)
        {
            var hdr = GetHeader("Date", entry.ActionID);
            rowEntry[hdr] = entry.Date ?? "";
        }
        if (entry.IsModified is not null)
        {
            var hdr = GetHeader("Is Modified", entry.ActionID);
            rowEntry[hdr] = $"{entry.IsModified}";
        }
        if (entry.Accuracy is not null)
        {
            var hdr = GetHeader("Accuracy", entry.ActionID);
            rowEntry[hdr] = entry.Accuracy ?? "";
        }
        if (entry.Tolerance is not null)
        {
            var hdr = GetHeader("Tolerance", entry.ActionID);
            rowEntry[hdr] = entry.Tolerance ?? "";
        }
        if (entry.UnitSystem is not null)
        {
            var hdr = GetHeader("Unit System", entry.ActionID);
            rowEntry[hdr] = entry.UnitSystem ?? "";
        }
        if (entry.GenericName is not null)
        {
            var hdr = GetHeader("Generic Name", entry.ActionID);
            rowEntry[hdr] = entry.GenericName ?? "";
        }
        if (entry.Density is not null)
        {
            var hdr = GetHeader("Density", entry.ActionID);
            rowEntry[hdr] = $"{entry.Density}";
        }
        if (entry.NumberOfFeatures is not null)
        {
            var hdr = GetHeader("Number of Features", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumberOfFeatures}";
        }
        if (entry.FirstNFeatures is not null)
        {
            var hdr = GetHeader("First number of Features", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.FirstNFeatures) ?? "";
        }
        if (entry.FlexibleFeatures is not null)
        {
            var hdr = GetHeader("Flexible Features", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.FlexibleFeatures) ?? "";
        }
        if (entry.CrossSections is not null)
        {
            var hdr = GetHeader("Cross Sections", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.CrossSections) ?? "";
        }
        if (entry.Patterns is not null)
        {
            var hdr = GetHeader("Patterns", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.Patterns) ?? "";
        }
        if (entry.SimplifiedRepresentations is not null)
        {
            var hdr = GetHeader("Simplified Representations", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.SimplifiedRepresentations) ?? "";
        }
        if (entry.RegenerationStatus is not null)
        {
            var hdr = GetHeader("Regeneration Status", entry.ActionID);
            rowEntry[hdr] = entry.RegenerationStatus ?? "";
        }
        if (entry.CurrentViewTransformationMatrix is not null)
        {
            var hdr = GetHeader("View Transformation", entry.ActionID);
            rowEntry[hdr] = FlattenMatrix(entry.CurrentViewTransformationMatrix) ?? "";
        }
    }

    /// <summary>
    /// Test entry that always writes its MockId under a "MockID" column, with no null check on the
    /// value.
    /// </summary>
    protected override void AppendTestReport(ReportEntry.MockReportEntry entry)
    {
        // The column is fetched before the row here, the reverse of the other appenders. The order
        // does not matter, because neither call depends on the other's result.
        var hdr = GetHeader("MockID", entry.ActionID);
        GetRowEntry(entry.ModelFile, null)[hdr] = $"{entry.MockId}";
    }

    /// <summary>
    /// Stores the material list and the current material for the model file.
    /// </summary>
    protected override void AppendReportMaterialsEntry(MaterialsReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.AllMaterials is not null)
        {
            var hdr = GetHeader("All Materials", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.AllMaterials) ?? "";
        }
        if (entry.CurrentMaterial is not null)
        {
            var hdr = GetHeader("Current material", entry.ActionID);
            rowEntry[hdr] = entry.CurrentMaterial ?? "";
        }
    }

    /// <summary>
    /// Writes feature lists, a matching-feature count and optional per-parameter columns for one
    /// feature.
    /// </summary>
    protected override void AppendReportFeaturesEntry(FeaturesReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.FeatureName is not null)
        {
            var hdr = GetHeader("Feature Names", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.FeatureName) ?? "";
        }
        if (entry.FeatureIds is not null)
        {
            var hdr = GetHeader("Feature Ids", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.FeatureIds) ?? "";
        }
        if (entry.FeatureType is not null)
        {
            var hdr = GetHeader("Feature Types", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.FeatureType) ?? "";
        }
        if (entry.NumberOfMatchingFeatures is not null)
        {
            // The title "Number of Features" is also used by AppendModelDataReportEntry. With the
            // same action ID both write to one column, and the later write for a file wins.
            var hdr = GetHeader("Number of Features", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumberOfMatchingFeatures.Value}";
        }

        // All three fields must be non-null. The column title embeds the parameter name, so each
        // name gets a separate column.
        if (entry.FeatureID is not null &&
            entry.FeatureParameterName is not null &&
            entry.FeatureParameterNameFeature is not null)
        {
            var hdr = GetHeader("Feature Parameter " + entry.FeatureParameterName, entry.ActionID);
            // The cell holds the parameter name itself, which is also part of its own column
            // title.
            rowEntry[hdr] = entry.FeatureParameterName ?? "";
        }
        // Needs four non-null fields. The value column is titled "Feature Parameter <name> Value",
        // so each parameter's value sits in its own column.
        if (entry.FeatureID is not null &&
            entry.FeatureParameterValue is not null &&
            entry.FeatureParameterValueFeature is not null &&
            entry.FeatureParameterValueParamName is not null)
        {
            var hdr = GetHeader("Feature Parameter " + entry.FeatureParameterValueParamName + " Value", entry.ActionID);
            rowEntry[hdr] = entry.FeatureParameterValue ?? "";
        }
    }

    /// <summary>
    /// Stores the dependency lists, paths, layouts and missing dependencies, each flattened into a
    /// single cell.
    /// </summary>
    protected override void AppendReportDependenciesEntry(DependenciesReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.AllDependencies is not null)
        {
            var hdr = GetHeader("All dependencies", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.AllDependencies) ?? "";
        }
        if (entry.AllWithPath is not null)
        {
            var hdr = GetHeader("All dependencies with path", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.AllWithPath) ?? "";
        }
        if (entry.OnlyPaths is not null)
        {
            var hdr = GetHeader("All dependency paths", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.OnlyPaths) ?? "";
        }
        if (entry.DependentLayouts is not null)
        {
            var hdr = GetHeader("Dependent from layouts", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.DependentLayouts) ?? "";
        }
        if (entry.MissingDependencies is not null)
        {
            var hdr = GetHeader("Missing Dependencies", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.MissingDependencies) ?? "";
        }
    }

    /// <summary>
    /// Stores each combined-state attribute list in its own column. Each list becomes a single cell
    /// through FlattenStringList.
    /// </summary>
    protected override void AppendCombinedStatesReportEntry(CombinedStatesReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.CombStateName is not null)
        {
            var hdr = GetHeader("Combined View Names", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.CombStateName) ?? "";
        }
        if (entry.OrientationName is not null)
        {
            var hdr = GetHeader("Combined View Orientations", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.OrientationName) ?? "";
        }
        if (entry.SimprepName is not null)
        {
            var hdr = GetHeader("Combined View SimpReps", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.SimprepName) ?? "";
        }
        if (entry.StyleStateName is not null)
        {
            var hdr = GetHeader("Combined View Style States", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.StyleStateName) ?? "";
        }
        if (entry.XsecName is not null)
        {
            var hdr = GetHeader("Combined View Cross-Sections", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.XsecName) ?? "";
        }
        if (entry.ExplodeStateName is not null)
        {
            var hdr = GetHeader("Combined View Explode States", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ExplodeStateName) ?? "";
        }
        if (entry.LayerStateName is not null)
        {
            var hdr = GetHeader("Combined View Layer States", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.LayerStateName) ?? "";
        }
        if (entry.AnnotationsEnabled is not null)
        {
            var hdr = GetHeader("Combined View Annotations", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.AnnotationsEnabled) ?? "";
        }
        if (entry.SupplementalGeometryEnabled is not null)
        {
            var hdr = GetHeader("Combined View Suppl Geom", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.SupplementalGeometryEnabled) ?? "";
        }
    }

    /// <summary>
    /// Stores BOM balloon sheets, indexes, positions and envelopes, each list flattened into one
    /// cell.
    /// </summary>
    protected override void AppendBomBalloonsReportEntry(ReportBomBalloonsEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.Sheets is not null)
        {
            var hdr = GetHeader("BOM Balloons Sheets", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.Sheets) ?? "";
        }
        if (entry.Indexes is not null)
        {
            var hdr = GetHeader("BOM Balloons Indexes", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.Indexes) ?? "";
        }
        if (entry.Positions is not null)
        {
            var hdr = GetHeader("BOM Balloons Positions", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.Positions) ?? "";
        }
        if (entry.Envelopes is not null)
        {
            var hdr = GetHeader("BOM Balloons Envelopes", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.Envelopes) ?? "";
        }
    }

    /// <summary>
    /// Stores layer names, element counts and statuses as three parallel flattened lists.
    /// </summary>
    protected override void AppendLayersReportEntry(LayersReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.LayerName is not null)
        {
            var hdr = GetHeader("Layer Names", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.LayerName) ?? "";
        }
        if (entry.LayerNumElems is not null)
        {
            var hdr = GetHeader("Layer Num Elements", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.LayerNumElems) ?? "";
        }
        if (entry.LayerStatus is not null)
        {
            var hdr = GetHeader("Layer Statuses", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.LayerStatus) ?? "";
        }
    }

    /// <summary>
    /// Writes dimension columns whose titles begin with the dimension name. For example, a
    /// dimension "d12" gives "d12 Type" and "d12 Nominal Value", so each dimension gets its own set
    /// of columns.
    /// </summary>
    protected override void AppendDimensionsReportEntry(DimensionsReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        // A null name becomes empty, so the titles then start with a space, such as " Type", and
        // unnamed dimensions share those columns.
        var dimName = entry.DimensionName ?? "";
        // A null flag counts as false, so the name column is written only when the flag is
        // explicitly true.
        if (entry.ExplicitlyReportName ?? false)
        {
            var hdr = GetHeader(dimName + " Name", entry.ActionID);
            rowEntry[hdr] = dimName ?? "";
        }
        if (entry.DimensionType is not null)
        {
            var hdr = GetHeader(dimName + " Type", entry.ActionID);
            rowEntry[hdr] = entry.DimensionType ?? "";
        }
        if (entry.NominalValue is not null)
        {
            var hdr = GetHeader(dimName + " Nominal Value", entry.ActionID);
            // Invariant culture gives a '.' decimal separator regardless of machine locale. For
            // example, 2.5 is written as "2.5" and not "2,5".
            rowEntry[hdr] = entry.NominalValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }
        if (entry.DisplayedValue is not null)
        {
            var hdr = GetHeader(dimName + " Displayed Value", entry.ActionID);
            rowEntry[hdr] = entry.DisplayedValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }
        if (entry.IsBasic is not null)
        {
            var hdr = GetHeader(dimName + " Is Basic", entry.ActionID);
            rowEntry[hdr] = entry.IsBasic.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }
        if (entry.IsInspection is not null)
        {
            var hdr = GetHeader(dimName + " Is Inspection", entry.ActionID);
            rowEntry[hdr] = entry.IsInspection.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }
        if (entry.Tolerance is not null)
        {
            var hdr = GetHeader(dimName + " Tolerance", entry.ActionID);
            rowEntry[hdr] = entry.Tolerance ?? "";
        }
    }

    /// <summary>
    /// Stores mass properties, each already a list and flattened into one cell per property.
    /// </summary>
    protected override void AppendGeometryPropertiesReportEntry(GeometryPropertiesEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ReportMass is not null)
        {
            var hdr = GetHeader("Mass", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ReportMass) ?? "";
        }
        if (entry.ReportVolume is not null)
        {
            var hdr = GetHeader("Volume", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ReportVolume) ?? "";
        }
        if (entry.ReportGravityCenter is not null)
        {
            var hdr = GetHeader("Gravity Center", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ReportGravityCenter) ?? "";
        }
        if (entry.ReportBoundaryBox is not null)
        {
            var hdr = GetHeader("Boundary Box", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ReportBoundaryBox) ?? "";
        }
        if (entry.ReportSurfaceArea is not null)
        {
            var hdr = GetHeader("Surface Area", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ReportSurfaceArea) ?? "";
        }
        if (entry.ReportInertia is not null)
        {
            var hdr = GetHeader("Inertia", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ReportInertia) ?? "";
        }
    }

    /// <summary>
    /// Stores family-table counts as interpolated numbers and the per-instance lists as flattened
    /// cells.
    /// </summary>
    protected override void AppendFamilyTableReportEntry(FamilyTableReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.NumFirstLevelInstances is not null)
        {
            var hdr = GetHeader("Instances", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumFirstLevelInstances}";
        }
        if (entry.TotalNumInstances is not null)
        {
            var hdr = GetHeader("Recursive Instances", entry.ActionID);
            rowEntry[hdr] = $"{entry.TotalNumInstances}";
        }
        if (entry.NumLockedInstances is not null)
        {
            var hdr = GetHeader("Locked Instances", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumLockedInstances}";
        }
        if (entry.NumUnregenInstances is not null)
        {
            var hdr = GetHeader("Unregenerated Instances", entry.ActionID);
            rowEntry[hdr] = $"{entry.NumUnregenInstances}";
        }
        if (entry.IsRecursive is not null)
        {
            var hdr = GetHeader("Multi-Level Family Table", entry.ActionID);
            rowEntry[hdr] = $"{entry.IsRecursive}";
        }
        if (entry.InstanceNames is not null)
        {
            var hdr = GetHeader("Instance Names", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.InstanceNames) ?? "";
        }
        if (entry.FullNames is not null)
        {
            var hdr = GetHeader("Full Names", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.FullNames) ?? "";
        }
        if (entry.HasSubFamilyTables is not null)
        {
            var hdr = GetHeader("Has Sub-Family Tables", entry.ActionID);
            // Bool and uint lists use their own flatten helpers instead of FlattenStringList.
            rowEntry[hdr] = FlattenBoolList(entry.HasSubFamilyTables) ?? "";
        }
        if (entry.NumberOfSubInstances is not null)
        {
            var hdr = GetHeader("Number of Sub-Instances", entry.ActionID);
            rowEntry[hdr] = FlattenUIntList(entry.NumberOfSubInstances) ?? "";
        }
        if (entry.IsUnregenerated is not null)
        {
            var hdr = GetHeader("Is Unregenerated", entry.ActionID);
            rowEntry[hdr] = FlattenBoolList(entry.IsUnregenerated) ?? "";
        }
        if (entry.IsLocked is not null)
        {
            var hdr = GetHeader("Is Locked", entry.ActionID);
            rowEntry[hdr] = FlattenBoolList(entry.IsLocked) ?? "";
        }
    }

    /// <summary>
    /// Stores all Pro/PROGRAM lines for the model in a single flattened cell.
    /// </summary>
    protected override void AppendProProgramReportEntry(ProProgramReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ProProgramLines is not null)
        {
            var hdr = GetHeader("Pro/PROGRAM Lines", entry.ActionID);
            rowEntry[hdr] = FlattenStringList(entry.ProProgramLines) ?? "";
        }
    }

    /// <summary>
    /// Stores one annotation's id, name, value and type. The titles are fixed, so a later
    /// annotation entry for the same file and action overwrites the earlier one's cells.
    /// </summary>
    protected override void AppendAnnotationsReportEntry(AnnotationsReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.AnnotationId is not null)
        {
            var hdr = GetHeader("Annotation Id", entry.ActionID);
            rowEntry[hdr] = $"{entry.AnnotationId}";
        }
        if (entry.AnnotationName is not null)
        {
            var hdr = GetHeader("Annotation Name", entry.ActionID);
            rowEntry[hdr] = entry.AnnotationName ?? "";
        }
        if (entry.AnnotationValue is not null)
        {
            var hdr = GetHeader("Annotation Value", entry.ActionID);
            rowEntry[hdr] = entry.AnnotationValue ?? "";
        }
        if (entry.AnnotationType is not null)
        {
            var hdr = GetHeader("Annotation Type", entry.ActionID);
            rowEntry[hdr] = entry.AnnotationType ?? "";
        }
    }

    /// <summary>
    /// Stores the drawing format name, sheet number and size under fixed titles.
    /// </summary>
    protected override void AppendDrawingFormatsReportEntry(DrawingFormatsReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.Format is not null)
        {
            var hdr = GetHeader("Drawing Format", entry.ActionID);
            rowEntry[hdr] = entry.Format ?? "";
        }
        if (entry.SheetNumber is not null)
        {
            var hdr = GetHeader("Drawing Format Sheet Number", entry.ActionID);
            rowEntry[hdr] = $"{entry.SheetNumber}";
        }
        if (entry.Size is not null)
        {
            var hdr = GetHeader("Drawing Format Size", entry.ActionID);
            rowEntry[hdr] = entry.Size ?? "";
        }
    }

    /// <summary>
    /// Stores table header, cell content, position, sheet and page count under fixed titles.
    /// </summary>
    protected override void AppendDrawingTablesReportEntry(DrawingTablesReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ColumnHeader is not null)
        {
            var hdr = GetHeader("Table Column Header", entry.ActionID);
            rowEntry[hdr] = entry.ColumnHeader ?? "";
        }
        if (entry.TableCellContent is not null)
        {
            var hdr = GetHeader("Table Cell Content", entry.ActionID);
            rowEntry[hdr] = entry.TableCellContent ?? "";
        }
        if (entry.TablePosition is not null)
        {
            var hdr = GetHeader("Table Position", entry.ActionID);
            // Each position number is formatted with invariant culture before flattening, so
            // decimals always use '.'.
            rowEntry[hdr] = FlattenStringList(entry.TablePosition.Select(d => d.ToString(System.Globalization.CultureInfo.InvariantCulture)).ToList()) ?? "";
        }
        if (entry.SheetNumber is not null)
        {
            var hdr = GetHeader("Table Sheet Number", entry.ActionID);
            rowEntry[hdr] = $"{entry.SheetNumber}";
        }
        if (entry.TablePageCount is not null)
        {
            var hdr = GetHeader("Table Page Count", entry.ActionID);
            rowEntry[hdr] = $"{entry.TablePageCount}";
        }
    }

    /// <summary>
    /// Stores a feature's component path, id, name, reference type and transformation matrix.
    /// </summary>
    protected override void AppendFeaturePositionsReportEntry(FeaturePositionsReportEntry entry)
    {
        var rowEntry = GetRowEntry(entry.ModelFile, null);
        if (entry.ComponentPath is not null)
        {
            var hdr = GetHeader("Component Path", entry.ActionID);
            rowEntry[hdr] = entry.ComponentPath ?? "";
        }
        if (entry.FeatureID is not null)
        {
            var hdr = GetHeader("Feature ID", entry.ActionID);
            rowEntry[hdr] = $"{entry.FeatureID}";
        }
        if (entry.FeatureName is not null)
        {
            var hdr = GetHeader("Feature Name", entry.ActionID);
            rowEntry[hdr] = entry.FeatureName ?? "";
        }
        if (entry.ReferenceType is not null)
        {
            var hdr = GetHeader("Reference Type", entry.ActionID);
            rowEntry[hdr] = entry.ReferenceType ?? "";
        }
        if (entry.TransformationMatrix is not null)
        {
            var hdr = GetHeader("Transformation Matrix", entry.ActionID);
            // The matrix is reduced to a single cell through FlattenMatrix, as the view
            // transformation is in AppendModelDataReportEntry.
            rowEntry[hdr] = FlattenMatrix(entry.TransformationMatrix) ?? "";
        }
    }

    #endregion
}
