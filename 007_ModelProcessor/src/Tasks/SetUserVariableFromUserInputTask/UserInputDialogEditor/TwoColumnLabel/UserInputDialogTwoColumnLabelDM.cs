using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TwoColumnLabel;

/// <summary>
/// A user input element that allows for displaying a 2-column label, where the leftside
/// is bolded, and the right side is left as is.
/// </summary>
[TitleKey("UserInputDialog_TwoColumnLabel_Title")]
[DescriptionKey("UserInputDialog_TwoColumnLabel_Description")]
[Categorized(UIDCategory.Labels)]
[GTXmlType("UIDTwoColumnLabel")]
[ViewModel(typeof(UserInputDialogTwoColumnLabelVM))]
[Since(2024, 10, 2)]
public sealed class UserInputDialogTwoColumnLabelDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogTwoColumnLabelDM>, IDeepCopyable<UserInputDialogTwoColumnLabelDM>
{
	/// <summary>
	/// What is the heading of the element, if any.
	/// </summary>
	[field: GTXmlField("Heading")]
	public string Heading { get; set; } = "";
	
	/// <summary>
	/// What's the content of the label, if any.
	/// </summary>
	[field: GTXmlField("LabelContent")]
	public string LabelContent { get; set; } = "";

	/// <summary>
	/// Goes through the explicit IDeepCopyable clone so the result is a new label filled by
	/// CloneFrom.
	/// </summary>
	public override AbsUserInputDialogElementDM Clone()
		=> ((IDeepCopyable<UserInputDialogTwoColumnLabelDM>)this).Clone();

	public bool Equals(UserInputDialogTwoColumnLabelDM? other)
	{
		if (other == null)
			return false;
		if (ReferenceEquals(this, other))
			return true;

		// Strings are compared by ordinal value, so a difference in case makes the labels unequal.
		return
			base.Equals(other) &&
			Heading.Equals(other.Heading) &&
			LabelContent.Equals(other.LabelContent);
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		// An object of any other type, or null, becomes null here and compares unequal.
		return Equals(obj as UserInputDialogTwoColumnLabelDM);
	}

	UserInputDialogTwoColumnLabelDM IDeepCopyable<UserInputDialogTwoColumnLabelDM>.Clone()
	{
		UserInputDialogTwoColumnLabelDM tmp = new();
		tmp.CloneFrom(this);
		return tmp;
	}

	public override void CloneFrom(object instance)
	{
		base.CloneFrom(instance);
		UserInputDialogTwoColumnLabelDM rhs = (UserInputDialogTwoColumnLabelDM)instance;
		// Strings are immutable, so copying the references gives an independent copy.
		Heading = rhs.Heading;
		LabelContent = rhs.LabelContent;
	}

	public override string ToString()
	{
		return $"{base.ToString()} Two-Column Label - {Heading}: {LabelContent}";
	}
}
