/*
 * Reads and writes the JSON sidecar kept beside a report for one report format. It holds each
 * column's index and role, plus a task id and field key for data columns. Load and Read parse it
 * strictly and give null with a warning when the file can't be opened or names another format.
 * Validate then checks the columns against the report's width. Save writes to a temporary file
 * that then replaces the sidecar.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace ReportUtil.Formats;

internal sealed partial class CsvHeaderFile(string format, IReadOnlyList<CsvHeaderFile.Column> columns)
{
    /// <summary>
    /// Validate compares Role with "model" and "data"; TaskId and FieldKey are set only for data
    /// columns.
    /// </summary>
    internal sealed record Column(int Index, string Role, string? TaskId = null, string? FieldKey = null);

    internal string Format { get; } = format;

    internal IReadOnlyList<Column> Columns { get; } = columns;

    /// <summary>
    /// Example: reports/out.csv gives reports/out.csvheader.
    /// </summary>
    internal static string GetPath(string reportPath) => Path.ChangeExtension(reportPath, ".csvheader");

    /// <summary>
    /// Returns true only when the indices are exactly 0..width-1 without repeats, one model column
    /// sits at index 0 if modelNames is set and none otherwise, and no two data columns share a
    /// task id and field key. Otherwise it warns once and returns false.
    /// </summary>
    internal bool Validate(int width, bool modelNames, Action<string> warning)
    {
        var valid = Columns.Count == width &&
        Columns.Select(c => c.Index).Distinct().Count() == width && Columns.All(c => c.Index >= 0 && c.Index < width) &&
        Columns.Count(c => c.Role == "model") == (modelNames ? 1 : 0) && Columns.All(c => c.Role != "model" || c.Index == 0) &&
        Columns.Where(c => c.Role == "data").Select(c => (c.TaskId, c.FieldKey)).Distinct().Count() ==
        Columns.Count(c => c.Role == "data");
        if (!valid)
        {
            warning("CSVHeader does not match the report columns; using best-effort mapping.");
        }
        return valid;
    }

    /// <summary>
    /// Any IOException, a missing sidecar included, or an access error gives a warning and null;
    /// other exceptions, such as InvalidDataException from Read, reach the caller.
    /// </summary>
    internal static CsvHeaderFile? Load(string reportPath, string format, Action<string> warning)
    {
        try
        {
            using var stream = File.OpenRead(GetPath(reportPath));
            return Read(stream, format, warning);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            warning($"Could not load CSVHeader for {reportPath}: {e.Message}. Using best-effort mapping.");
            return null;
        }
    }

    /// <summary>
    /// Goes through decimal so that 2.0 reads as 2, while 2.5, non-numbers and values outside the
    /// int range throw.
    /// </summary>
    private static int ReadInteger(JsonElement value)
    {
        if (value.ValueKind != JsonValueKind.Number || !value.TryGetDecimal(out var integer) || integer != decimal.Truncate(integer) || integer < int.MinValue || integer > int.MaxValue)
        {
            throw new InvalidDataException("Expected a 32-bit integer in CSVHeader.");
        }
        return (int)integer;
    }

    /// <summary>
    /// Requires exactly the given names, compared ordinally, with no duplicates or extras:
    /// {"index":0,"role":"model","taskId":"a"} checked against [index, role] throws.
    /// </summary>
    private static void CheckProperties(JsonElement value, string[] names)
    {
        if (value.ValueKind != JsonValueKind.Object)
        {
            throw new InvalidDataException("Expected a CSVHeader object.");
        }
        var found = value.EnumerateObject().Select(p => p.Name).ToArray();
        if (found.Length != names.Length || found.Distinct(StringComparer.Ordinal).Count() != names.Length || found.Except(names, StringComparer.Ordinal).Any())
        {
            throw new InvalidDataException("Unexpected or missing CSVHeader properties.");
        }
    }

    /// <summary>
    /// Reads what Write writes: version 1, the format name and the columns, with task id and field
    /// key on data columns only. A sidecar of another format gives a warning and null; a malformed
    /// one throws InvalidDataException.
    /// </summary>
    internal static CsvHeaderFile? Read(Stream stream, string format, Action<string> warning)
    {
        using var document = JsonDocument.Parse(stream);
        var root = document.RootElement;
        CheckProperties(root, ["version", "format", "columns"]);
        if (ReadInteger(root.GetProperty("version")) != 1)
        {
            throw new InvalidDataException("Unsupported CSVHeader version.");
        }
        var fileFormat = ReadString(root.GetProperty("format"));
        if (fileFormat != format)
        {
            warning($"CSVHeader was written for format {fileFormat}, not {format}; using best-effort mapping.");
            return null;
        }
        var columnsElement = root.GetProperty("columns");
        if (columnsElement.ValueKind != JsonValueKind.Array)
        {
            throw new InvalidDataException("Expected a CSVHeader column array.");
        }
        var columns = new List<Column>();
        foreach (var column in columnsElement.EnumerateArray())
        {
            // The role is read first because it selects the required property set. A non-object or
            // a column without role leaves it null, which CheckProperties below rejects, so role
            // is non-null once a Column is built.
            var role = column.ValueKind == JsonValueKind.Object && column.TryGetProperty("role", out var r) ? ReadString(r) : null;
            CheckProperties(column, role == "data" ? ["index", "role", "taskId", "fieldKey"] : ["index", "role"]);
            columns.Add(role == "data"
                ? new Column(ReadInteger(column.GetProperty("index")), role, ReadString(column.GetProperty("taskId")), ReadString(column.GetProperty("fieldKey")))
                : new Column(ReadInteger(column.GetProperty("index")), role!));
        }
        return new CsvHeaderFile(fileFormat, columns);
    }

    private static string ReadString(JsonElement value) =>
        value.ValueKind == JsonValueKind.String ? value.GetString()! : throw new InvalidDataException("Expected a string in CSVHeader.");

    /// <summary>
    /// Columns go out in Index order, and only data columns get taskId and fieldKey, the same
    /// property sets that Read checks.
    /// </summary>
    internal void Write(Stream stream)
    {
        using var writer = new Utf8JsonWriter(stream, new() { Indented = true });
        writer.WriteStartObject();
        writer.WriteNumber("version", 1);
        writer.WriteString("format", Format);
        writer.WriteStartArray("columns");
        foreach (var column in Columns.OrderBy(c => c.Index))
        {
            writer.WriteStartObject();
            writer.WriteNumber("index", column.Index);
            writer.WriteString("role", column.Role);
            if (column.Role == "data")
            {
                writer.WriteString("taskId", column.TaskId);
                writer.WriteString("fieldKey", column.FieldKey);
            }
            writer.WriteEndObject();
        }
        writer.WriteEndArray();
        writer.WriteEndObject();
        writer.Flush();
    }

    internal bool Save(string reportPath, Action<string> warning)
    {
        var path = GetPath(reportPath);
        // A unique name beside the sidecar gives each save its own temporary file; CreateNew
        // throws rather than reuse an existing one.
        var temporary = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
        try
        {
            using (var stream = new FileStream(temporary, FileMode.CreateNew, FileAccess.Write))
            {
                Write(stream);
            }
            // The sidecar is replaced only after the whole JSON is written and the stream is
            // closed, so a failed write leaves the previous sidecar in place.
            File.Move(temporary, path, overwrite: true);
            return true;
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            warning("Report saved, but CSVHeader could not be refreshed at " + path + ": " + e.Message);
            return false;
        }
        finally
        {
            // After a successful move the temporary path is gone, so this deletes only what a
            // failed save left behind; a failed delete just warns.
            try { if (File.Exists(temporary)) { File.Delete(temporary); } }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            { warning("Could not remove temporary CSVHeader " + temporary + ": " + e.Message); }
        }
    }
}
