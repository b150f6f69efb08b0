/*
 * View model with no properties of its own, paired with the generic EmptyUi settings view.
 */
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.ShowUnbendFeaturesTask;

[SettingsView(typeof(EmptyUi<ShowUnbendFeaturesTaskVM>))]
public sealed class ShowUnbendFeaturesTaskVM : AbsTaskVM
{
    public ShowUnbendFeaturesTaskVM(ShowUnbendFeaturesTaskDM dm) : base(dm)
    {
    }
}
