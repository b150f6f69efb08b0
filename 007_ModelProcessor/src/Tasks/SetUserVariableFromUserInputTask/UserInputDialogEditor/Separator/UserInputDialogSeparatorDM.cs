/*
 * Data model for a dialog element that has no settings of its own. Equality, deep copy and text
 * form all defer to the base element. The only additions are the type check and a " Separator"
 * suffix.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.Separator;

/// <summary>
/// A user input element that allows for splitting content into columns.
/// </summary>
[TitleKey("UserInputDialog_Separator_Title")]
[DescriptionKey("UserInputDialog_Separator_Description")]
[Categorized(UIDCategory.Panels)]
[GTXmlType("UIDSeparator")]
[ViewModel(typeof(UserInputDialogSeparatorVM))]
[Since(2024, 10, 2)]
public sealed class UserInputDialogSeparatorDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogSeparatorDM>, IDeepCopyable<UserInputDialogSeparatorDM>
{
	public override AbsUserInputDialogElementDM Clone()
		=> ((IDeepCopyable<UserInputDialogSeparatorDM>)this).Clone();

	public bool Equals(UserInputDialogSeparatorDM? other)
	{
		if (other == null)
			return false;
		if (ReferenceEquals(this, other))
			return true;

		// This class adds no fields, so two separators are equal exactly when their base state is
		// equal.
		return
			base.Equals(other);
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		return Equals(obj as UserInputDialogSeparatorDM);
	}

	/// <summary>
	/// Builds a fresh instance and lets the inherited CloneFrom copy the base state; with no fields
	/// here, nothing else needs copying.
	/// </summary>
	UserInputDialogSeparatorDM IDeepCopyable<UserInputDialogSeparatorDM>.Clone()
	{
		UserInputDialogSeparatorDM tmp = new();
		tmp.CloneFrom(this);
		return tmp;
	}

	public override string ToString()
	{
		return base.ToString() + $" Separator";
	}
}
