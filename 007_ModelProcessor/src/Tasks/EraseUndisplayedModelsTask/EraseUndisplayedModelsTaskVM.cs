/*
 * Forwards its data model to the base; no settings of its own, so the settings view is the empty
 * one.
 */
using ModelProcessor.UI;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EraseUndisplayedModelsTask;

[SettingsView(typeof(EmptyUi<EraseUndisplayedModelsTaskVM>))]
public sealed class EraseUndisplayedModelsTaskVM : AbsTaskVM
{
    public EraseUndisplayedModelsTaskVM(EraseUndisplayedModelsTaskDM dm) : base(dm)
    {
    }
}
