/*
 * View model for a task with no settings of its own; its settings view is the EmptyUi for this
 * type.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.ResetErrorStateTask;

[SettingsView(typeof(EmptyUi<ResetErrorStateTaskVM>))]
public sealed class ResetErrorStateTaskVM : AbsTaskVM {
    /// <inheritdoc />
    public ResetErrorStateTaskVM(ResetErrorStateTaskDM dm) : base(dm) {
    }
}
