using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportStepTask;

/// <summary>
///  The ViewModel for the ExportStepTask.
/// </summary>
[SettingsView(typeof(ExportStepTaskView))]
public sealed class ExportStepTaskVM : AbsExportTaskVM
{
    /// <summary>
    /// No settings of its own; the base view model exposes everything the STEP view binds to.
    /// </summary>
    public ExportStepTaskVM(ExportStepTaskDM dm) : base(dm) { }
}
