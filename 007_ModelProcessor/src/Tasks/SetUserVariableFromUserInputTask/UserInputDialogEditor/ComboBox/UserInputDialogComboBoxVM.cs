/*
 * Exposes a combo box element's properties for editing, reading each from the wrapped model and
 * sending each write through the base SetDmProperty helper with the current and new value.
 */
using System.Collections.ObjectModel;
using ModelProcessor.UI;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.ComboBox;

[SettingsView(typeof(UserInputDialogComboBoxView))]
public sealed class UserInputDialogComboBoxVM : AbsUserInputDialogElementVM
{

private UserInputDialogComboBoxDM wy;

public UserInputDialogComboBoxVM(UserInputDialogComboBoxDM dm) : base(dm)
{
	wy = dm;
}

public override UserInputDialogComboBoxDM DataModel => wy;

public string Heading
{
	get => wy.Heading;
	set => SetDmProperty(val => wy.Heading = val, Heading, value);
}
public string UserVariableName
{
	get => wy.UserVariableName;
	set => SetDmProperty(val => wy.UserVariableName = val, UserVariableName, value);
}
public string ToolTip
{
	get => wy.ToolTip;
	set => SetDmProperty(val => wy.ToolTip = val, ToolTip, value);
}

public ObservableCollection<StringTuple> Values
{
	// The getter hands out the model's own collection, so rows changed through it reach the model
	// directly.
	get => wy.Values;
	set => SetDmProperty(val => wy.Values = val, Values, value);
}
}
