/*
 * Describes a radio button group of the user input dialog: a heading, the variable it fills and an
 * ordered list of StringTriple options. CloneFrom fills a new ObservableCollection with each
 * option's Clone(), so source and copy never share one collection object. Equality compares base
 * state, both strings and the options in order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xaml.Schema;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using Newtonsoft.Json;
using ModelProcessorControls.DataClasses;
using static ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.UserInputDialogDM;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.RadioButton;

[TitleKey("UserInputDialog_RadioButton_Title")]
[DescriptionKey("UserInputDialog_RadioButton_Description")]
[Categorized(UIDCategory.Input)]
[ViewModel(typeof(UserInputDialogRadioButtonVM))]
[GTXmlType("UIDRadioButton")]
[Since(2024, 10, 11)]
public sealed class UserInputDialogRadioButtonDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogRadioButtonDM>, IDeepCopyable<UserInputDialogRadioButtonDM>
{
[field: GTXmlField("Heading")]
public string Heading { get; set; } = "";

[field: GTXmlField("UserVariableName")]
public string UserVariableName { get; set; } = "";


[field: GTXmlField("Values")]
public ObservableCollection<StringTriple> Values { get; set; } = [];

public override AbsUserInputDialogElementDM Clone() => ((IDeepCopyable<UserInputDialogRadioButtonDM>)this).Clone();

public bool Equals(UserInputDialogRadioButtonDM? other)
{
	if (other is null) return false;
	if (ReferenceEquals(this, other)) return true;
	// SequenceEqual needs equal count and order, so swapping two options makes otherwise identical
	// groups unequal.
	return base.Equals(other) &&
	       Heading.Equals(other.Heading) &&
	       UserVariableName.Equals(other.UserVariableName) &&
	       Values.SequenceEqual(other.Values);
}

public override bool Equals(object? obj)
{
	if (ReferenceEquals(this, obj)) return true;
	return obj is UserInputDialogRadioButtonDM dm && Equals(dm);
}

UserInputDialogRadioButtonDM IDeepCopyable<UserInputDialogRadioButtonDM>.Clone()
{
	var clone = new UserInputDialogRadioButtonDM();
	clone.CloneFrom(this);
	return clone;
}

/// <summary>
/// The argument must be a UserInputDialogRadioButtonDM or the cast throws; base state is copied
/// first.
/// </summary>
public override void CloneFrom(object instance)
{
	base.CloneFrom(instance);
	Heading = ((UserInputDialogRadioButtonDM)instance).Heading;
	UserVariableName = ((UserInputDialogRadioButtonDM)instance).UserVariableName;
	Values = new ObservableCollection<StringTriple>(((UserInputDialogRadioButtonDM)instance).Values.Select(v => v.Clone()));
}

public override string ToString()
{
	// Each option is shown as {First -> Second}, for example {A -> 1}; doubled braces give literal
	// ones, and an empty list gives "{}".
	return $"{base.ToString()} RadioButtons - {Heading}: {UserVariableName} with values {{{string.Join(", ", Values.Select(v => $"{{{v.First} -> {v.Second}}}"))}}}";
}
}
