using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls;

namespace ModelProcessor.Tasks.ExportNeutralTask;

/// <summary>
/// The ViewModel for the ExportNeutral Task
/// </summary>
[SettingsView(typeof(ExportNeutralTaskView))]
public sealed class ExportNeutralTaskVM : AbsExportTaskVM
{
    /// <summary>
    /// No settings of its own; the view binds to the base view model.
    /// </summary>
    public ExportNeutralTaskVM(ExportNeutralTaskDM dm) : base(dm) { }
}
