/*
 * Holds a text-only element of the user input dialog, a heading plus label content, stored under
 * the UIDLabel XML type. Cloning creates a blank instance and lets CloneFrom copy base state and
 * both strings. Equality compares base state and both strings ordinally.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using Newtonsoft.Json;
using ModelProcessorControls.DataClasses;
using static ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.UserInputDialogDM;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.Label;

[TitleKey("UserInputDialog_Label_Title")]
[DescriptionKey("UserInputDialog_Label_Description")]
[Categorized(UIDCategory.Labels)]
[ViewModel(typeof(UserInputDialogLabelVM))]
[GTXmlType("UIDLabel")]
[Since(2024, 10, 2)]
public sealed class UserInputDialogLabelDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogLabelDM>, IDeepCopyable<UserInputDialogLabelDM>
{
[field: GTXmlField("Heading")]
public string Heading { get; set; } = "";

[field: GTXmlField("LabelContent")]
public string LabelContent { get; set; } = "";

public override AbsUserInputDialogElementDM Clone() => ((IDeepCopyable<UserInputDialogLabelDM>)this).Clone();

public bool Equals(UserInputDialogLabelDM? other)
{
	if (other is null) return false;
	if (ReferenceEquals(this, other)) return true;
	return base.Equals(other) &&
	       Heading.Equals(other.Heading) &&
	       LabelContent.Equals(other.LabelContent);
}

public override bool Equals(object? obj)
{
	if (ReferenceEquals(this, obj)) return true;
	return obj is UserInputDialogLabelDM dm && Equals(dm);
}

UserInputDialogLabelDM IDeepCopyable<UserInputDialogLabelDM>.Clone()
{
	var clone = new UserInputDialogLabelDM();
	clone.CloneFrom(this);
	return clone;
}

/// <summary>
/// The argument must be a UserInputDialogLabelDM or the cast throws; base state is copied before
/// the two own strings.
/// </summary>
public override void CloneFrom(object instance)
{
	base.CloneFrom(instance);
	Heading = ((UserInputDialogLabelDM)instance).Heading;
	LabelContent = ((UserInputDialogLabelDM)instance).LabelContent;
}

public override string ToString()
{
	// Heading "Name" and content "Enter your name" give Label - Heading "Name", Body "Enter your
	// name" after the base text.
	return $"{base.ToString()} Label - Heading \"{Heading}\", Body \"{LabelContent}\"";
}
}
