namespace ReportUtil.DataModels;

/// <summary>
/// One exported file: where the server wrote it and where the user wants it saved.
/// </summary>
public class FileRecordBase
{
    /// <summary>
    /// The file name on the server, used to request the file's content.
    /// </summary>
    public string ExportFileName { get; set; }

    /// <summary>
    /// The full path the file is saved to on this machine.
    /// </summary>
    public string UserDefineFileName { get; set; }

    /// <summary>
    /// "1" overwrites an existing file, "0" keeps it and saves under a numbered name.
    /// </summary>
    public string IsOverwriteActive { get; set; }
}
