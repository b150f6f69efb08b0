/*
 * View model that only forwards its data model to the base, with an empty settings view.
 */
using ModelProcessor.UI;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EmptyTask;

[SettingsView(typeof(EmptyUi<EmptyTaskVM>))]
public sealed class EmptyTaskVM : AbsTaskVM
{
    public EmptyTaskVM (EmptyTaskDM dm) : base(dm)
    {
    }
}
