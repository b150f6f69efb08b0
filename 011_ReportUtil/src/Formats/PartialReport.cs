/*
 * Collects report cells into a table of string rows. Columns are created the first time a header
 * name is used, in that order. Each scalar AddCell either fills the last row or starts a new one
 * when the model name or row-header values differ, and writes those key values into every new row
 * first. Sequence overloads spread their items down consecutive rows starting at _listIndex, and
 * the next scalar cell always starts a fresh row. GetTable pads all rows to one width, puts the
 * header names on top and drops row-header columns that stay empty in every row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ReportUtil.Formats;

public sealed class PartialReport
{
    public const string MODEL_NAME_HEADER = "File name";
    /// <summary>
    /// Finished rows, compared by content through ListComparer. When duplicates are not allowed, a
    /// finished row equal to an earlier one is overwritten instead of kept.
    /// </summary>
    private readonly HashSet<IReadOnlyList<string>> _uniqueLines;
    private List<List<string>> _data;

    private List<string> _headerOrder;

    // header -> index mapping so we can add/remove columns
    private Dictionary<string, int> _headers;
    private bool _saveModelName;
    private bool _allowDuplicateRows;

    /// <summary>
    /// First row of the block written by the last sequence AddCell. It is null after a scalar
    /// AddCell, and while it is set the next scalar cell starts a new row.
    /// </summary>
    private int? _listIndex = null;

    /// <summary>
    /// Column names paired in order with the rowHeaders values passed to AddCell; together with the
    /// model name these values identify a row.
    /// </summary>
    private string[] _rowHeaderHeaders;

    public PartialReport(bool saveModelName, bool allowDuplicateRows, params string[] rowHeaderHeaders)
    {
        _saveModelName = saveModelName;
        _allowDuplicateRows = allowDuplicateRows;
        _rowHeaderHeaders = rowHeaderHeaders;
        _uniqueLines = new(new ListComparer<string>());
        _data = new();
        _headerOrder = new();
        _headers = new();
    }

    /// <summary>
    /// Compares lists element by element, so two distinct row lists with the same cells count as
    /// one entry in _uniqueLines.
    /// </summary>
    private sealed class ListComparer<T> : IEqualityComparer<IReadOnlyList<T>>
    {
        public bool Equals(
            IReadOnlyList<T>? seq1,
            IReadOnlyList<T>? seq2
        )
        {
            if (ReferenceEquals(seq1, seq2))
                return true;

            if (seq1 == null || seq2 == null)
                return false;

            return seq1.SequenceEqual(seq2);
        }

        /// <summary>
        /// Mixes a type marker and each item's hash in order, so equal sequences hash equally; null
        /// items and a null list contribute fixed constants.
        /// </summary>
        public int GetHashCode(IReadOnlyList<T>? seq)
        {
            var hc = new HashCode();
            hc.Add(typeof(ListComparer<T>));
            if (seq is not null)
            {
                foreach (var item in seq)
                    hc.Add(item is null ? 1234 : item.GetHashCode());
            }
            else
            {
                hc.Add(37);
            }

            return hc.ToHashCode();
        }
    }

    /// <summary>
    /// Length of the longest row, or 0 when there are no rows.
    /// </summary>
    private int CalcWidth() => _data.Select(row => row.Count).DefaultIfEmpty(0).Max();

    /// <summary>
    /// Registers an unknown header at the next free index, so the third distinct header gets 2. A
    /// call made only to look up a header can therefore still add a column.
    /// </summary>
    private int GetHeaderIndex(string header)
    {
        if (_headers.TryGetValue(header, out var index))
        {
            return index;
        }

        _headers[header] = _headers.Count;
        _headerOrder.Add(header);
        return _headers[header];
    }

    /// <summary>
    /// Needs at least one row. The last row is padded with empty strings up to the header's column
    /// before the value is stored.
    /// </summary>
    private void PushCell(string header, string value)
    {
        var index = GetHeaderIndex(header);
        while (_data[_data.Count - 1].Count <= index)
        {
            _data[_data.Count - 1].Add("");
        }

        _data[_data.Count - 1][index] = value;
    }

    /// <summary>
    /// Takes a report cell paired with row headers, structures it, and adds it to the report
    /// </summary>
    /// <param name="header">
    /// Column header for this piece of data, e.g. Feature tree names, or LOD names
    /// </param>
    /// <param name="cellValue"> The value for this report piece, e.g. total properties count </param>
    /// <param name="rowHeaders">
    /// Values for the row headers, backed up by the <c>_rowHeaderHeaders</c>
    /// </param>
    public void AddCell(string header, string modelName, string cellValue, params string[] rowHeaders)
    {
        // A new row is needed after a sequence block, or when the keys differ from those in the
        // last row.
        if (_listIndex != null || ShouldStartNewLine(modelName, rowHeaders))
        {
            // When duplicates are barred, the last row is finished here. If an identical row was
            // already recorded, it is replaced by an empty one so its slot is reused; otherwise a
            // new row is appended after it.
            if (!_allowDuplicateRows && _data.Count > 0)
            {
                // write point over again if it already exists
                if (!_uniqueLines.Add(_data[_data.Count - 1]))
                    _data[_data.Count - 1] = new();
                else
                    _data.Add(new());
            }
            else
            {
                _data.Add(new());
            }
        }

        _listIndex = null;

        // With no model name and no row headers, rows have no keys. A second value for a column
        // already filled in the last row must then go to a new row, so two "Count" cells in a row
        // give two rows.
        if (_data.Count > 0
            && !_saveModelName
            && _rowHeaderHeaders.Length == 0
            && _data[_data.Count - 1].Count > GetHeaderIndex(header)
            && !string.IsNullOrEmpty(_data[_data.Count - 1][GetHeaderIndex(header)])
        )
        {
            _data.Add(new());
        }

        // if a new row was just defined
        if (_data[_data.Count - 1].Count == 0)
        {
            WriteRowHeaders(modelName, rowHeaders);
        }

        PushCell(header, cellValue);
    }

    private void WriteRowHeaders(string modelName, string[] rowHeaders)
    {
        if (_saveModelName)
        {
            PushCell(MODEL_NAME_HEADER, modelName);
        }

        foreach (var (headerName, headerValue) in _rowHeaderHeaders.Zip(rowHeaders))
        {
            PushCell(headerName, headerValue);
        }
    }

    /// <summary>
    /// Scalar bools become "TRUE"/"FALSE". The bool sequence overload below gives "True"/"False"
    /// through interpolation instead.
    /// </summary>
    public void AddCell(string header, string modelName, bool cellValue, params string[] rowHeaders) =>
        AddCell(header, modelName, cellValue ? "TRUE" : "FALSE", rowHeaders);

    /// <summary>
    /// Invariant culture keeps the decimal separator a dot, so 1.5 is written as "1.5".
    /// </summary>
    public void AddCell(string header, string modelName, double cellValue, params string[] rowHeaders) =>
        AddCell(header, modelName, cellValue.ToString(CultureInfo.InvariantCulture), rowHeaders);

    public void AddCell(string header, string modelName, long cellValue, params string[] rowHeaders) =>
        AddCell(header, modelName, cellValue.ToString(), rowHeaders);

    public void AddCell(string header, string modelName, uint cellValue, params string[] rowHeaders) =>
        AddCell(header, modelName, cellValue.ToString(), rowHeaders);

    public void AddCell(string header, string modelName, IEnumerable<bool> cellValue, params string[] rowHeaders) =>
        AddCell(
            header,
            modelName,
            cellValue.Select((b) => $"{b}"),
            rowHeaders
        );

    public void AddCell(string header, string modelName, IEnumerable<uint> cellValue, params string[] rowHeaders) =>
        AddCell(
            header,
            modelName,
            cellValue.Select((b) => $"{b}"),
            rowHeaders
        );

    public void AddCell(string header, string modelName, IEnumerable<string> cellValue, params string[] rowHeaders)
    {
        // Item i goes to row _listIndex + i. Consecutive sequence cells with the same keys share
        // those rows as extra columns; otherwise a new block starts at a fresh row. An empty
        // sequence still leaves that new row behind, empty.
        if (_listIndex == null || ShouldStartNewLine(modelName, rowHeaders))
        {
            _data.Add(new());
            _listIndex = _data.Count - 1;
        }

        var i = 0;

        foreach (var item in cellValue)
        {
            // Appends a row when this sequence is longer than the rows already in the block.
            if (_listIndex + i >= _data.Count)
            {
                _data.Add(new());
            }

            // Only the last row can be new here, and PushCell writes the key values into that last
            // row.
            if (_data[_data.Count - 1].Count == 0)
            {
                WriteRowHeaders(modelName, rowHeaders);
            }

            while (_data[_listIndex.Value + i].Count <= GetHeaderIndex(header))
            {
                _data[_listIndex.Value + i].Add("");
            }

            _data[_listIndex.Value + i][GetHeaderIndex(header)] = item;

            i += 1;
        }
    }

    /// <summary>
    /// An empty table starts a new row and an empty last row is reused. Keyless tables never split
    /// here; otherwise any ordinal mismatch of the model name or a row-header value splits. Zip
    /// stops at the shorter of _rowHeaderHeaders and rowHeaders.
    /// </summary>
    private bool ShouldStartNewLine(string modelName, params string[] rowHeaders)
    {
        if (_data.Count == 0)
        {
            return true;
        }

        if (_data[_data.Count - 1].Count == 0)
        {
            return false;
        }

        if (!_saveModelName && rowHeaders.Length == 0)
        {
            return false;
        }

        if (_saveModelName)
        {
            if (!_data[_data.Count - 1][GetHeaderIndex(MODEL_NAME_HEADER)].Equals(modelName, StringComparison.Ordinal))
            {
                return true;
            }
        }

        foreach (var (headerName, headerValue) in _rowHeaderHeaders.Zip(rowHeaders))
        {
            if (
                !_data[_data.Count - 1][GetHeaderIndex(headerName)]
                    .Equals(headerValue, StringComparison.Ordinal)
            )
            {
                return true;
            }
        }

        return false;
    }

    public IList<List<string>> GetTable()
    {
        // Make sure all the column spec are actually here, so there won't be index errors later
        if (_saveModelName)
        {
            GetHeaderIndex(MODEL_NAME_HEADER);
        }

        foreach (var header in _rowHeaderHeaders)
        {
            GetHeaderIndex(header);
        }

        var maxIndex = CalcWidth();

        // output would be the same as "_data," except the headers are added on top
        var output = new List<List<string>> { _headerOrder.ToList() };
        // Rows in _data are padded in place, and output holds the same list objects, so padding
        // and the later column removal also change the stored rows.
        foreach (var row in _data)
        {
            while (row.Count < maxIndex)
            {
                row.Add("");
            }

            output.Add(row);
        }

        // We now iteratively remove columns
        int acc = 0;
        // output itself won't move. This keeps track of how many columns have been removed
        foreach (String header in _rowHeaderHeaders)
        {
            // Each removal shifts later columns left by one, so index - acc is the current
            // position. For example, key columns 1 and 2 with column 1 removed leave column 2 at
            // index 1. A column is removed only if every data row reaches it and is empty there;
            // with no data rows All is true, so the key columns leave the header row.
            var index = GetHeaderIndex(header);
            // make sure if the table is blank except for headers, this loop doesn't accidentally remove columns that
            // are important
            if (output.Count > 0 && output.Skip(1).All((row) => row.Count > index - acc && string.IsNullOrEmpty(row[index - acc])))
            {
                // if row headers are always unused, remove the column
                foreach (var row in output)
                    row.RemoveAt(index - acc);
                acc++;
            }
        }

        return output;
    }
}
