/*
 * Wraps a label data model for editing; both properties read from the model and write through
 * SetDmProperty, and DataModel returns the same model typed as UserInputDialogLabelDM.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.Label;

[SettingsView(typeof(UserInputDialogLabelView))]
public sealed class UserInputDialogLabelVM : AbsUserInputDialogElementVM
{

private UserInputDialogLabelDM wv;

public UserInputDialogLabelVM(UserInputDialogLabelDM dm) : base(dm)
{
	wv = dm;
}

public override UserInputDialogLabelDM DataModel => wv;

public string Heading
{
	get => wv.Heading;
	set => SetDmProperty(val => wv.Heading = val, Heading, value);
}
public string LabelContent
{
	get => wv.LabelContent;
	set => SetDmProperty(val => wv.LabelContent = val, LabelContent, value);
}
}
