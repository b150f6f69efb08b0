/*
 * Holds the settings of one check box element in the user input dialog: the heading, text and
 * tooltip, the variable to fill, the initial state, and the two strings used for checked and
 * unchecked. Values live in auto-properties whose backing fields carry the XML field names through
 * the field: target. The class attributes tie it to its view model, category and XML type name. A
 * copy is made by creating a blank instance and letting CloneFrom overwrite the base state and its
 * own state. Equality compares the base part and then every own field.
 */
using System;
using System.ComponentModel;
using System.Windows.Media.Converters;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using Newtonsoft.Json;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;
using static ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.UserInputDialogDM;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.CheckBox;
[TitleKey("UserInputDialog_CheckBox_Title")]
[DescriptionKey("UserInputDialog_CheckBox_Description")]
[Categorized(UIDCategory.Input)]
[ViewModel(typeof(UserInputDialogCheckBoxVM))]
[GTXmlType("UIDCheckBox")]
[Since(2024, 10, 2)]
public sealed class UserInputDialogCheckBoxDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogCheckBoxDM>, IDeepCopyable<UserInputDialogCheckBoxDM>
{
[field: GTXmlField("Heading")]
public string Heading { get; set; } = "";

[field: GTXmlField("Text")]
public string Text { get; set; } = "";

[field: GTXmlField("UserVariableName")]
public string UserVariableName { get; set; } = "";

[field: GTXmlField("DefaultValue")]
public bool DefaultValue { get; set; } = false;

[field: GTXmlField("ToolTip")]
public string ToolTip { get; set; } = "";

/// <summary>
/// Both option strings start from GetTranslation at construction, so a new element has these texts;
/// CloneFrom later overwrites them with the source's values.
/// </summary>
[field: GTXmlField("UncheckedValue")]
public string UncheckedValue { get; set; } = "UserInputDialog_CheckBox_DefaultValue_Unchecked".GetTranslation();

[field: GTXmlField("CheckedValue")]
public string CheckedValue { get; set; } = "UserInputDialog_CheckBox_DefaultValue_Checked".GetTranslation();

public override AbsUserInputDialogElementDM Clone() => ((IDeepCopyable<UserInputDialogCheckBoxDM>)this).Clone();

/// <summary>
/// Strings are compared with string.Equals, which is ordinal and case-sensitive, so "Yes" and "yes"
/// make two elements unequal.
/// </summary>
public bool Equals(UserInputDialogCheckBoxDM? other)
{
	if (other is null) return false;
	if (ReferenceEquals(this, other)) return true;
	return base.Equals(other) &&
	       Heading.Equals(other.Heading) &&
	       Text.Equals(other.Text) &&
	       UserVariableName.Equals(other.UserVariableName) &&
	       DefaultValue.Equals(other.DefaultValue) &&
	       ToolTip.Equals(other.ToolTip) &&
	       UncheckedValue.Equals(other.UncheckedValue) &&
	       CheckedValue.Equals(other.CheckedValue);
}

public override bool Equals(object? obj)
{
	if (ReferenceEquals(this, obj)) return true;
	return obj is UserInputDialogCheckBoxDM dm && Equals(dm);
}

UserInputDialogCheckBoxDM IDeepCopyable<UserInputDialogCheckBoxDM>.Clone()
{
	UserInputDialogCheckBoxDM clone = new UserInputDialogCheckBoxDM();
	clone.CloneFrom(this);
	return clone;
}

/// <summary>
/// The argument must be a UserInputDialogCheckBoxDM or the cast throws InvalidCastException; base
/// state is copied first, then all seven own properties.
/// </summary>
public override void CloneFrom(object instance)
{
	base.CloneFrom(instance);
	Heading = ((UserInputDialogCheckBoxDM)instance).Heading;
	Text = ((UserInputDialogCheckBoxDM)instance).Text;
	UserVariableName = ((UserInputDialogCheckBoxDM)instance).UserVariableName;
	DefaultValue = ((UserInputDialogCheckBoxDM)instance).DefaultValue;
	ToolTip = ((UserInputDialogCheckBoxDM)instance).ToolTip;
	UncheckedValue = ((UserInputDialogCheckBoxDM)instance).UncheckedValue;
	CheckedValue = ((UserInputDialogCheckBoxDM)instance).CheckedValue;
}

public override string ToString()
{
	return $"{base.ToString()} Checkbox - {Heading}: {Text} for {UserVariableName} ({ToolTip}) Default {DefaultValue}, Checked: {CheckedValue}, Unchecked {UncheckedValue}";
}
}
