/*
 * Defines the request kinds and the fixed report name from which the CSV file name derives.
 */
namespace ReportUtil.Requests;

public enum RequestKind
{
    AllParameters = 0,
    AllMaterialParameters = 1,
    AllLayers = 2,
    AllCombinedViews = 3
}

public static class Requests
{
    public const string REPORT_NAME = "internalMPNGReport";
    /// <summary>
    /// Derived from REPORT_NAME, so renaming the report also renames this file.
    /// </summary>
    public const string REPORT_FILE_NAME = REPORT_NAME + ".csv";
}
