/*
 * Uses EmptyUi of this view model as its settings view and adds nothing to AbsTaskVM.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.UpdateAllCrossSectionsTask
{
    [SettingsView(typeof(EmptyUi<UpdateAllCrossSectionsTaskVM>))]
    public sealed class UpdateAllCrossSectionsTaskVM(UpdateAllCrossSectionsTaskDM dm) : AbsTaskVM(dm)
    {
    }
}
