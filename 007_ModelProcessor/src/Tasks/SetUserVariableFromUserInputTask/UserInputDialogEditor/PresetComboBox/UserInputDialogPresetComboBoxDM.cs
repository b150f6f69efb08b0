/*
 * Describes a combo box element whose choices come from a ComboBoxPreset rather than an inline
 * list, together with a heading, a tooltip and the variable to fill. Clone builds a blank
 * instance, and CloneFrom copies base state and the three strings. It assigns Preset as it stands,
 * with no Clone call. Equality compares the base part, the strings ordinally and the preset
 * through its own Equals.
 */
using System;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using Newtonsoft.Json;
using ModelProcessorControls.DataClasses;
using static ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.UserInputDialogDM;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.PresetComboBox;
[TitleKey("UserInputDialog_PresetComboBox_Title")]
[DescriptionKey("UserInputDialog_PresetComboBox_Description")]
[Categorized(UIDCategory.Input)]
[ViewModel(typeof(UserInputDialogPresetComboBoxVM))]
[GTXmlType("UIDPresetComboBox")]
[Since(2024, 10, 11)]
public sealed class UserInputDialogPresetComboBoxDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogPresetComboBoxDM>, IDeepCopyable<UserInputDialogPresetComboBoxDM>
{
[field: GTXmlField("Heading")]
public string Heading { get; set; } = "";

[field: GTXmlField("UserVariableName")]
public string UserVariableName { get; set; } = "";

[field: GTXmlField("ToolTip")]
public string ToolTip { get; set; } = "";

/// <summary>
/// Preset has no initializer, so a new element holds the type's default value until one is chosen.
/// </summary>
[field: GTXmlField("Preset")]
public ComboBoxPreset Preset { get; set; }

public override AbsUserInputDialogElementDM Clone() => ((IDeepCopyable<UserInputDialogPresetComboBoxDM>)this).Clone();

public bool Equals(UserInputDialogPresetComboBoxDM? other)
{
	if (other is null) return false;
	if (ReferenceEquals(this, other)) return true;
	return base.Equals(other) &&
	       Heading.Equals(other.Heading) &&
	       UserVariableName.Equals(other.UserVariableName) &&
	       ToolTip.Equals(other.ToolTip) &&
	       Preset.Equals(other.Preset);
}

public override bool Equals(object? obj)
{
	if (ReferenceEquals(this, obj)) return true;
	return obj is UserInputDialogPresetComboBoxDM dm && Equals(dm);
}

UserInputDialogPresetComboBoxDM IDeepCopyable<UserInputDialogPresetComboBoxDM>.Clone()
{
	var clone = new UserInputDialogPresetComboBoxDM();
	clone.CloneFrom(this);
	return clone;
}

/// <summary>
/// The argument must be a UserInputDialogPresetComboBoxDM or the cast throws; base state is copied
/// before the own properties.
/// </summary>
public override void CloneFrom(object instance)
{
	base.CloneFrom(instance);
	Heading = ((UserInputDialogPresetComboBoxDM)instance).Heading;
	UserVariableName = ((UserInputDialogPresetComboBoxDM)instance).UserVariableName;
	ToolTip = ((UserInputDialogPresetComboBoxDM)instance).ToolTip;
	Preset = ((UserInputDialogPresetComboBoxDM)instance).Preset;
}

public override string ToString()
{
	// The preset is rendered by its own ToString after "with values from".
	return $"{base.ToString()} PresetComboBox - {Heading}: {UserVariableName} ({ToolTip}) with values from {Preset}";
}
}
