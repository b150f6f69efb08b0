/*
 * Wraps a preset combo box data model for editing; each property reads from the model and sends
 * writes through SetDmProperty together with the current value, and DataModel returns the model
 * typed as UserInputDialogPresetComboBoxDM.
 */
using System.Text.Json.Serialization;
using ModelProcessor.UI;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.PresetComboBox;

[SettingsView(typeof(UserInputDialogPresetComboBoxView))]
public sealed class UserInputDialogPresetComboBoxVM : AbsUserInputDialogElementVM
{

private UserInputDialogPresetComboBoxDM wq;

public UserInputDialogPresetComboBoxVM(UserInputDialogPresetComboBoxDM dm) : base(dm)
{
	wq = dm;
}

public override UserInputDialogPresetComboBoxDM DataModel => wq;

public string Heading
{
	get => wq.Heading;
	set => SetDmProperty(val => wq.Heading = val, Heading, value);
}
public string UserVariableName
{
	get => wq.UserVariableName;
	set => SetDmProperty(val => wq.UserVariableName = val, UserVariableName, value);
}
public string ToolTip
{
	get => wq.ToolTip;
	set => SetDmProperty(val => wq.ToolTip = val, ToolTip, value);
}
public ComboBoxPreset Preset
{
	get => wq.Preset;
	// Choosing a different preset replaces the model's Preset through the same helper.
	set => SetDmProperty(val => wq.Preset = val, Preset, value);
}
}
