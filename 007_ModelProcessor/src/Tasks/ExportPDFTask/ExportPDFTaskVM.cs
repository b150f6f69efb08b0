using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportPDFTask;

/// <summary>
///  The ViewModel for the ExportPDFTask.
/// </summary>
[SettingsView(typeof(ExportPDFTaskView))]
public sealed class ExportPDFTaskVM : AbsExportTaskVM
{
    /// <summary>
    /// No settings of its own; the view binds to the base view model.
    /// </summary>
    public ExportPDFTaskVM(ExportPDFTaskDM dm) : base(dm) { }
}
