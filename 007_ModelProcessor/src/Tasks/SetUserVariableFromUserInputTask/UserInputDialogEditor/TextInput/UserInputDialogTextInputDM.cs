using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TextInput;

/// <summary>
/// A text input items that represents a TextBox that accepts simple text values, one line.
/// </summary>
[TitleKey("UserInputDialog_TextInput_Title")]
[DescriptionKey("UserInputDialog_TextInput_Description")]
[Categorized(UIDCategory.Input)]
[GTXmlType("UIDTextInput")]
[ViewModel(typeof(UserInputDialogTextInputVM))]
[Since(2024, 9, 30)]
public sealed class UserInputDialogTextInputDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogTextInputDM>, IDeepCopyable<UserInputDialogTextInputDM>
{
	/// <summary>
	/// What is the heading of the element, if any.
	/// </summary>
	[field: GTXmlField("Heading")]
	public string Heading { get; set; } = "";

	/// <summary>
	/// What is the name of the UserVariable to set.
	/// </summary>
	[field: GTXmlField("UserVariableName")]
	public string UserVariableName { get; set; } = "";

	/// <summary>
	/// What is the initial value to use, if any.
	/// </summary>
	[field: GTXmlField("DefaultValue")]
	public string DefaultValue { get; set; } = "";
	
	/// <summary>
	/// The text to show as a tooltip for this input, if any.
	/// </summary>
	[field: GTXmlField("ToolTip")]
	public string ToolTip { get; set; } = "";
	
	/// <summary>
	/// The text to show as some dim hint text when no data is in this box, if any.
	/// </summary>
	[field: GTXmlField("Watermark")]
	public string Watermark { get; set; } = "";

	/// <summary>
	/// Goes through the explicit IDeepCopyable clone so the result is a new input filled by
	/// CloneFrom.
	/// </summary>
	public override AbsUserInputDialogElementDM Clone()
		=> ((IDeepCopyable<UserInputDialogTextInputDM>)this).Clone();

	public bool Equals(UserInputDialogTextInputDM? other)
	{
		if (other == null)
			return false;
		if (ReferenceEquals(this, other))
			return true;

		// All five text fields take part, compared by ordinal value; a change in tooltip or
		// watermark alone makes two inputs unequal.
		return
			base.Equals(other) &&
			Heading.Equals(other.Heading) &&
			UserVariableName.Equals(other.UserVariableName) &&
			DefaultValue.Equals(other.DefaultValue) &&
			ToolTip.Equals(other.ToolTip) &&
			Watermark.Equals(other.Watermark);
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		// An object of any other type, or null, becomes null here and compares unequal.
		return Equals(obj as UserInputDialogTextInputDM);
	}

	UserInputDialogTextInputDM IDeepCopyable<UserInputDialogTextInputDM>.Clone()
	{
		UserInputDialogTextInputDM tmp = new();
		tmp.CloneFrom(this);
		return tmp;
	}

	public override void CloneFrom(object instance)
	{
		// Base fields are copied first, then the five text fields; a new field has to be added
		// here as well as to Equals to survive a copy.
		base.CloneFrom(instance);
		UserInputDialogTextInputDM rhs = (UserInputDialogTextInputDM)instance;
		Heading = rhs.Heading;
		UserVariableName = rhs.UserVariableName;
		DefaultValue = rhs.DefaultValue;

		ToolTip = rhs.ToolTip;
		Watermark = rhs.Watermark;
	}

	public override string ToString()
	{
		return $"{base.ToString()} User Input - {Heading}: {UserVariableName} ({ToolTip}) Default {DefaultValue} / {Watermark}";
	}
}
