/*
 * Keeps the column titles of a CSV report alongside a list of column roles, where each list
 * position equals that column's Index. Initialize takes a sidecar's columns only when they
 * validate. Otherwise it marks every column unknown, with column 0 as model when model names are
 * on. Resolve claims or appends data columns, and GetHeader snapshots them.
 */
namespace ReportUtil.Formats;

internal sealed class CsvColumnMapping
{
    internal List<string> Titles { get; } = [];

    private readonly List<CsvHeaderFile.Column> _columns = [];

    internal void Initialize(IReadOnlyList<string> titles, CsvHeaderFile? metadata, bool modelNames, Action<string> warning)
    {
        Titles.Clear();
        Titles.AddRange(titles);
        _columns.Clear();
        if (metadata is not null && metadata.Validate(titles.Count, modelNames, warning))
        {
            _columns.AddRange(metadata.Columns.OrderBy(c => c.Index));
        }
        else
        {
            for (int i = 0; i < titles.Count; i++)
            {
                _columns.Add(new CsvHeaderFile.Column(i, modelNames && i == 0 ? "model" : "unknown"));
            }
        }
    }

    internal void EnsureModelColumn(bool modelNames)
    {
        if (modelNames && Titles.Count == 0)
        {
            Titles.Add("File name");
            _columns.Add(new CsvHeaderFile.Column(0, "model"));
        }
    }

    /// <summary>
    /// Prefers the data column for this task and field, then an unknown column titled title, then
    /// any unknown one (which keeps its old title), then a new column. Example: with model(0) and
    /// unknown(1) titled Mass, Resolve("Volume", t, v) claims 1, and a later new key appends index
    /// 2.
    /// </summary>
    internal int Resolve(string title, string taskId, string fieldKey)
    {
        int index = _columns.FindIndex(c => c.Role == "data" && c.TaskId == taskId && c.FieldKey == fieldKey);
        if (index >= 0)
        {
            return index;
        }
        index = _columns.FindIndex(c => c.Role == "unknown" && Titles[c.Index] == title);
        if (index < 0)
        {
            index = _columns.FindIndex(c => c.Role == "unknown");
        }
        if (index < 0)
        {
            index = Titles.Count;
            Titles.Add(title);
            _columns.Add(new CsvHeaderFile.Column(index, "data", taskId, fieldKey));
        }
        else
        {
            _columns[index] = new CsvHeaderFile.Column(index, "data", taskId, fieldKey);
        }
        return index;
    }

    internal CsvHeaderFile GetHeader(string format) => new(format, _columns.ToArray());
}
