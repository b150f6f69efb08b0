using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportParasolidTask;

/// <summary>
/// The ViewModel for the ExportParasolid Task
/// </summary>
[SettingsView(typeof(ExportParasolidTaskView))]
public sealed class ExportParasolidTaskVM : AbsExportTaskVM
{
    /// <summary>
    /// No settings of its own; the view binds to the base view model.
    /// </summary>
    public ExportParasolidTaskVM(ExportParasolidTaskDM dm) : base(dm) { }
}
