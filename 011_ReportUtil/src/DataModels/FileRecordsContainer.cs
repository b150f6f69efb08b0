namespace ReportUtil.DataModels;

/// <summary>
/// The files a server run exported, as listed in its export JSON (a plain array of records).
/// </summary>
public class FileRecordsContainer
{
    /// <summary>
    /// Null when the export list could not be read.
    /// </summary>
    public List<FileRecordBase>? Records { get; set; }
}
