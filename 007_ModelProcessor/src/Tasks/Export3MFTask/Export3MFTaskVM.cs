/*
 * Passes its data model to the base export view model; the settings come from Export3MFTaskView.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.Export3MFTask;

[SettingsView(typeof(Export3MFTaskView))]
public sealed class Export3MFTaskVM : AbsExportTaskVM
{
    public Export3MFTaskVM(Export3MFTaskDM dm) : base(dm)
    {
    }
}
