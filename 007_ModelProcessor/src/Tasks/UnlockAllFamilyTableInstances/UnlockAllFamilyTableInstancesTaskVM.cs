/*
 * The SettingsView attribute names EmptyUi of this view model as its settings view; the class adds
 * nothing to AbsTaskVM.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.UnlockAllFamilyTableInstances
{
    [SettingsView(typeof(EmptyUi<UnlockAllFamilyTableInstancesTaskVM>))]
    public sealed class UnlockAllFamilyTableInstancesTaskVM(UnlockAllFamilyTableInstancesTaskDM dm) : AbsTaskVM(dm)
    {
    }
}
