/*
 * Describes a combo box element of the user input dialog: heading, tooltip, the variable it fills
 * and an ordered list of StringTuple entries. Clone builds a blank instance and CloneFrom copies
 * base state and the strings. It then fills a new ObservableCollection with each entry's Clone(),
 * so source and copy never share one collection object. Equality compares base state, the strings
 * ordinally and the list item by item.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using Newtonsoft.Json;
using ModelProcessorControls.DataClasses;
using static ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.UserInputDialogDM;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.ComboBox;

[TitleKey("UserInputDialog_ComboBox_Title")]
[DescriptionKey("UserInputDialog_ComboBox_Description")]
[Categorized(UIDCategory.Input)]
[ViewModel(typeof(UserInputDialogComboBoxVM))]
[GTXmlType("UIDComboBox")]
[Since(2024, 10, 2)]
public sealed class UserInputDialogComboBoxDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogComboBoxDM>, IDeepCopyable<UserInputDialogComboBoxDM>
{
[field: GTXmlField("Heading")]
public string Heading { get; set; } = "";

[field: GTXmlField("UserVariableName")]
public string UserVariableName { get; set; } = "";

[field: GTXmlField("ToolTip")]
public string ToolTip { get; set; } = "";

[field: GTXmlField("Values")]
public ObservableCollection<StringTuple> Values { get; set; } = [];

public override AbsUserInputDialogElementDM Clone() => ((IDeepCopyable<UserInputDialogComboBoxDM>)this).Clone();

public bool Equals(UserInputDialogComboBoxDM? other)
{
	if (other is null) return false;
	if (ReferenceEquals(this, other)) return true;
	// SequenceEqual needs equal count and order, so [(a,1),(b,2)] and [(b,2),(a,1)] are unequal
	// even though they hold the same entries.
	return base.Equals(other) &&
	       Heading.Equals(other.Heading) &&
	       UserVariableName.Equals(other.UserVariableName) &&
	       ToolTip.Equals(other.ToolTip) &&
	       Values.SequenceEqual(other.Values);
}

public override bool Equals(object? obj)
{
	if (ReferenceEquals(this, obj)) return true;
	return obj is UserInputDialogComboBoxDM dm && Equals(dm);
}

UserInputDialogComboBoxDM IDeepCopyable<UserInputDialogComboBoxDM>.Clone()
{
	var clone = new UserInputDialogComboBoxDM();
	clone.CloneFrom(this);
	return clone;
}

public override void CloneFrom(object instance)
{
	base.CloneFrom(instance);
	Heading = ((UserInputDialogComboBoxDM)instance).Heading;
	UserVariableName = ((UserInputDialogComboBoxDM)instance).UserVariableName;
	ToolTip = ((UserInputDialogComboBoxDM)instance).ToolTip;
	Values = new ObservableCollection<StringTuple>(((UserInputDialogComboBoxDM)instance).Values.Select(v => v.Clone()));
}

public override string ToString()
{
	// Doubled braces emit literal ones: entries (Yes,1) and (No,0) give "with values {{Yes -> 1},
	// {No -> 0}}", and an empty list gives "{}".
	return $"{base.ToString()} ComboBox - {Heading}: {UserVariableName} ({ToolTip}) with values {{{string.Join(", ", Values.Select(v => $"{{{v.First} -> {v.Second}}}"))}}}";
}
}
