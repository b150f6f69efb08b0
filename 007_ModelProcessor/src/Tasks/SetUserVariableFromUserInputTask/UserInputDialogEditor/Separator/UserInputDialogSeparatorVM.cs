/*
 * View model for a separator element with no editable settings, so it reports an empty settings
 * UI.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.Separator;
[SettingsView(typeof(EmptyUi<UserInputDialogSeparatorVM>))]
public sealed class UserInputDialogSeparatorVM : AbsUserInputDialogElementVM
{
public UserInputDialogSeparatorVM(UserInputDialogSeparatorDM dm) : base(dm)
{

}

public override bool IsEmptyUi => true;
}
