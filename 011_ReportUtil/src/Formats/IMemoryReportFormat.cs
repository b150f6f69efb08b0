using ReportUtil.Reports;

namespace ReportUtil.Formats;

/// <summary>
/// Define operations on a memory report format.
/// </summary>
public interface IMemoryReportFormat
{
    /// <summary>
    /// Loads title and rows from a file that was previously saved.
    /// </summary>
    /// <param name="inStream">stream of the input file</param>
    void LoadFromPreviousFile(Stream inStream);

    /// <summary>
    /// Saves the title and the rows of values.
    /// </summary>
    /// <param name="outStream">stream of the output file</param>
    void SaveToFile(Stream outStream);

    /// <summary>
    /// Appends the rows in the ReportEntry enumerable to the contained ReportEntries.
    /// </summary>
    /// <param name="entries">the entries to add to the contained report entry</param>
    void AppendReportEntries(IEnumerable<ReportEntry> entries);
}
