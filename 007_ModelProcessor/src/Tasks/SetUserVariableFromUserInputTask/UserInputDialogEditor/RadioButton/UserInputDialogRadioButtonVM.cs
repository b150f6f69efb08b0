/*
 * Wraps a radio button data model for editing; properties read from the model and send writes
 * through SetDmProperty, and DataModel returns the model with its concrete type.
 */
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using ModelProcessor.UI;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.RadioButton;

[SettingsView(typeof(UserInputDialogRadioButtonView))]
public sealed class UserInputDialogRadioButtonVM : AbsUserInputDialogElementVM
{

private UserInputDialogRadioButtonDM wm;

public UserInputDialogRadioButtonVM(UserInputDialogRadioButtonDM dm) : base(dm)
{
	wm = dm;
}

public override UserInputDialogRadioButtonDM DataModel => wm;

public string Heading
{
	get => wm.Heading;
	set => SetDmProperty(val => wm.Heading = val, Heading, value);
}
public string UserVariableName
{
	get => wm.UserVariableName;
	set => SetDmProperty(val => wm.UserVariableName = val, UserVariableName, value);
}

public ObservableCollection<StringTriple> Values
{
	// The getter returns the model's own collection, so changes made through it reach the model
	// directly.
	get => wm.Values;
	set => SetDmProperty(val => wm.Values = val, Values, value);
}
}
