using ModelProcessor.Tasks.Attributes;
using ReportUtil.Formats;
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessor.Tasks.ReportDefinitionTask.FileFormats;

namespace ModelProcessor.Tasks.ReportListDefinitionTask;

/// <summary>
/// Defines the ViewModel of the ReportListDefinitionTask.
/// </summary>
[SettingsView(typeof(ReportListDefinitionActionView))]
public sealed class ReportListDefinitionTaskVM : AbsReportDefinitionTaskVM
{
    private ReportListDefinitionTaskDM Dm;

    public ReportListDefinitionTaskVM(ReportListDefinitionTaskDM dm) : base(dm)
    {
        this.Dm = dm;
    }

    /// <summary>
    /// Gets or sets, whether the file name must be defined. If yes, the file list will be written starting with the
    /// file name, followed by the file list.
    /// </summary>
    public bool IncludeFileNameInReport
    {
        get
        {
            return this.Dm.IncludeFileNameInReport;
        }

        set
        {
            // SetDmProperty receives the old value along with the setter, so it can compare the
            // old and new values before writing to the data model.
            this.SetDmProperty((bool val) => this.Dm.IncludeFileNameInReport = val,
                               this.IncludeFileNameInReport, value);
        }
    }

    /// <summary>
    /// Gets or sets if the new file is appended to the file list.
    /// </summary>
    public bool Append
    {
        get
        {
            return this.Dm.Append;
        }

        set
        {
            this.SetDmProperty((bool val) => this.Dm.Append = val, this.Append, value);
        }
    }

    /// <summary>
    /// The base class builds the report format from these two flags, so the list settings are
    /// passed to every file format.
    /// </summary>
    protected override bool IncludeFileNameInReportFormat => this.IncludeFileNameInReport;

    protected override bool AppendFormat => Append;

    /// <summary>
    /// Each file format supplies its own list variant of the report format.
    /// </summary>
    protected override AbsReportFormat CreateReportFormatFromFileFormat(IReportFormat fileFormat)
    {
        return fileFormat.CreateListReportFormat();
    }
}
