/*
 * Adds nothing to the base export view model beyond wiring up the settings view.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportDXFTask;

[SettingsView(typeof(ExportDXFTaskView))]
public sealed class ExportDXFTaskVM : AbsExportTaskVM
{
    public ExportDXFTaskVM(ExportDXFTaskDM dm) : base(dm) { }
}
