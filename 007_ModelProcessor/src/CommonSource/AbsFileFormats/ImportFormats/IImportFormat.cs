using System.Collections.Generic;
using System.IO;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;

/// <summary>
/// Each method reads the same file and yields one item per extracted line, projected to a different
/// result shape according to the column specifications.
/// </summary>
public interface IImportFormat
{
    /// <summary>
    /// Extracts lines from <paramref name="sourceFile"/> and returns a result, according to the provided <paramref name="columns"/>.
    /// </summary>
    public IEnumerable<string> ParseStrings(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns);
    /// <summary>
    /// Extracts lines from <paramref name="sourceFile"/> and returns a result, according to the provided <paramref name="columns"/>.
    /// </summary>
    public IEnumerable<RegexValueTuple> ParseRegexValueTuples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns);
    /// <summary>
    /// Extracts lines from <paramref name="sourceFile"/> and returns a result, according to the provided <paramref name="columns"/>.
    /// </summary>
    public IEnumerable<RegexValueQuintuple> ParseRegexValueQuintuples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns);
    /// <summary>
    /// Extracts lines from <paramref name="sourceFile"/> and returns a result, according to the provided <paramref name="columns"/>.
    /// </summary>
    public IEnumerable<RegexValueQuadruple> ParseRegexValueQuadruples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns);
    /// <summary>
    /// Extracts lines from <paramref name="sourceFile"/> and returns a result, according to the provided <paramref name="columns"/>.
    /// </summary>
    public IEnumerable<RegexValueTriple> ParseRegexValueTriples(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns);
    /// <summary>
    /// Extracts lines from <paramref name="sourceFile"/> and returns a result, according to the provided <paramref name="columns"/>.
    /// </summary>
    public IEnumerable<RegexValue> ParseRegexValues(FileInfo sourceFile, IReadOnlyList<IColumnSpecification> columns);
}
