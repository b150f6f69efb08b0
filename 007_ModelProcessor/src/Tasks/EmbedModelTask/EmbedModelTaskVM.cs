/*
 * View model that hands its data model to the base and uses an empty settings view.
 */
using ModelProcessor.UI;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EmbedModelTask;

[SettingsView(typeof(EmptyUi<EmbedModelTaskVM>))]
public sealed class EmbedModelTaskVM : AbsTaskVM
{
    public EmbedModelTaskVM(EmbedModelTaskDM dm) : base(dm)
    {
    }
}
