/*
 * Uses EmptyUi of this view model as its settings view and adds nothing to AbsTaskVM.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.UpdateCurrentLayerStateTask
{
    [SettingsView(typeof(EmptyUi<UpdateCurrentLayerStateTaskVM>))]
    public sealed class UpdateCurrentLayerStateTaskVM(UpdateCurrentLayerStateTaskDM dm) : AbsTaskVM(dm)
    {
    }
}
