using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;

/// <summary>
/// Reads table columns from a CSV file with the character set and separator of its data model.
/// A column is given by its number, counted from 1; blank lines are skipped, a line that lacks a
/// column gives an empty value for it.
/// </summary>
public sealed class CSVImportFormatVM : AbsCSVFileFormatVM, IImportFormat
{
    public CSVImportFormatVM(CSVImportFormatDM dm) : base(dm)
    {
    }

    public IEnumerable<string> ParseStrings(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns) =>
        ReadColumns(sourceFile, columns).Select(row => Cell(row, 0));

    public IEnumerable<RegexValueTuple> ParseRegexValueTuples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns) =>
        ReadColumns(sourceFile, columns).Select(row => new RegexValueTuple
        {
            First = new RegexValue(Cell(row, 0)),
            Second = new RegexValue(Cell(row, 1)),
        });

    public IEnumerable<RegexValueQuintuple> ParseRegexValueQuintuples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns) =>
        ReadColumns(sourceFile, columns).Select(row => new RegexValueQuintuple
        {
            First = new RegexValue(Cell(row, 0)),
            Second = new RegexValue(Cell(row, 1)),
            Third = new RegexValue(Cell(row, 2)),
            Fourth = new RegexValue(Cell(row, 3)),
            Fifth = new RegexValue(Cell(row, 4)),
        });

    public IEnumerable<RegexValueQuadruple> ParseRegexValueQuadruples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns) =>
        ReadColumns(sourceFile, columns).Select(row => new RegexValueQuadruple
        {
            First = new RegexValue(Cell(row, 0)),
            Second = new RegexValue(Cell(row, 1)),
            Third = new RegexValue(Cell(row, 2)),
            Fourth = new RegexValue(Cell(row, 3)),
        });

    public IEnumerable<RegexValueTriple> ParseRegexValueTriples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns) =>
        ReadColumns(sourceFile, columns).Select(row => new RegexValueTriple
        {
            First = new RegexValue(Cell(row, 0)),
            Second = new RegexValue(Cell(row, 1)),
            Third = new RegexValue(Cell(row, 2)),
        });

    public IEnumerable<RegexValue> ParseRegexValues(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns) =>
        ReadColumns(sourceFile, columns).Select(row => new RegexValue(Cell(row, 0)));

    private static string Cell(string[] row, int index) => index < row.Length ? row[index] : "";

    /// <summary>
    /// The values of the given columns, one array per line, read before anything is returned.
    /// </summary>
    /// <exception cref="InvalidDataException">A column is not given by a number from 1 upward.</exception>
    private List<string[]> ReadColumns(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns)
    {
        var indexes = columns.Select(column =>
            int.TryParse(column.ColumnIndex.Value, out var number) && number > 0
                ? number - 1
                : throw new InvalidDataException($"The column \"{column.ColumnIndex.Value}\" is no column number.")).ToArray();
        var encoding = DataModel.CharSet == CharSet.UTF8 ? Encoding.UTF8 : Encoding.Latin1;
        var separator = DataModel.SeparatorChar == SeparatorChar.Comma ? ',' : ';';

        return File.ReadAllLines(sourceFile.FullName, encoding)
            .Where(line => !string.IsNullOrWhiteSpace(line))
            .Select(line =>
            {
                var cells = line.Split(separator);
                return indexes.Select(i => i < cells.Length ? cells[i].Trim().Trim('"') : "").ToArray();
            })
            .ToList();
    }
}
