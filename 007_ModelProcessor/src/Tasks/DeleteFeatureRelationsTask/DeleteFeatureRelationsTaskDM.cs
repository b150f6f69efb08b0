using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteFeatureRelationsTask;

/// <summary>
/// Data model for a task that deletes or comments out feature relations based on specified line rules.
/// </summary>
[Since(2024, 5, 24), TitleKey("Tasks_DeleteFeatureRelationsTask_Title"), DescriptionKey("Tasks_DeleteFeatureRelationsTask_Description"),
	HelpKey("mp_Task_DelFeatureRelations"), GTXmlType("DeleteFeatureRelations"), TaskViewModel(typeof(DeleteFeatureRelationsTaskVM)),
	TaskScope(Scope.Body), Categorized(Category.Relations), TaskColor(TaskColor.Removing)]
public sealed class DeleteFeatureRelationsTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<DeleteFeatureRelationsTaskDM>,
	ICloneable, IEquatable<DeleteFeatureRelationsTaskDM>
{
	#region Fields and Constructors

	/// <summary>
	/// Gets or sets the creo model kind that is specified in the task.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
	{
		new(CreoModelKind.Part),
		new(CreoModelKind.Assembly),
	};

	/// <summary>
	/// The regex line pattern describing lines that define a feature relation.
	/// </summary>
	[field: GTXmlField("Lines")]
	public ObservableCollection<RegexValue> Lines { get; set; } = new();

	/// <summary>
	/// Gets or sets a value indicating whether the feature relations get commented out instead of deleted.
	/// </summary>
	[field: GTXmlField("CommentOutInsteadOfDeleting")]
	public bool CommentOutInsteadOfDeleting { get; set; }

	/// <summary>
	/// The regex block start line describing the 'if 1 == 0' block start for the feature relations.
	/// </summary>
	[field: GTXmlField("DeleteBlockBegin")]
	public RegexValue DeleteBlockBegin { get; set; } = new();

	/// <summary>
	/// The regex block end line describing the following 'endif' of the 'if 1 == 0' block start
	/// for the feature relations.
	/// </summary>
	[field: GTXmlField("DeleteBlockEnd")]
	public RegexValue DeleteBlockEnd { get; set; } = new();

	/// <summary>
	/// Disables the check for changes.
	/// </summary>
	/// <remarks>
	/// This is generally not advised as it can lead to debug traces.
	/// </remarks>
	[field: GTXmlField("DisableFailureCheck")]
	public bool DisableFailureCheck { get; set; }

	/// <summary>
	/// The name of the feature filter.
	/// </summary>
	[GTXmlField("FeatureName"), Obsolete("Before Feature Filters")]
	private readonly RegexValue _featureName;

	/// <summary>
	/// Automatically find the end of the block (endif) if no endif could be found.
	/// </summary>
	[field: GTXmlField("AutoFindEndIf")]
	public bool AutoFindEndIf { get; set; }

	#endregion

	#region Cloning

	/// <summary>
	/// Clone builds a fresh instance and fills it through CloneFrom, so the copy logic for this
	/// type lives only in CloneFrom.
	/// </summary>
	public override AbsTaskNodeDM Clone()
	{
		var clone = new DeleteFeatureRelationsTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	/// <summary>
	/// The cast cannot fail, because the public Clone always returns a
	/// DeleteFeatureRelationsTaskDM.
	/// </summary>
	DeleteFeatureRelationsTaskDM IDeepCopyable<DeleteFeatureRelationsTaskDM>.Clone()
	{
		return (DeleteFeatureRelationsTaskDM)Clone();
	}

	public override void CloneFrom(object instance)
	{
		// The source must be a DeleteFeatureRelationsTaskDM; any other type throws
		// InvalidCastException here, before any field is copied.
		var @in = (DeleteFeatureRelationsTaskDM)instance;
		base.CloneFrom(@in);

		DisableFailureCheck = @in.DisableFailureCheck;
		CommentOutInsteadOfDeleting = @in.CommentOutInsteadOfDeleting;
		// Each rule is cloned into a new collection, so adding or removing rules on the copy
		// leaves the source's list alone.
		Lines = new ObservableCollection<RegexValue>(
			@in.Lines.Select(line => line.Clone()));

		// The block markers are cloned as well, so the copy does not share these RegexValue
		// objects with the source.
		DeleteBlockBegin = @in.DeleteBlockBegin.Clone();
		DeleteBlockEnd = @in.DeleteBlockEnd.Clone();

		AutoFindEndIf = @in.AutoFindEndIf;
	}

	/// <inheritdoc />
	public bool Equals(DeleteFeatureRelationsTaskDM? other)
	{
		if (other is null)
		{
			return false;
		}

		if (ReferenceEquals(this, other))
		{
			return true;
		}

		// Lines are compared element by element in order, so the same rules in a different order
		// make two tasks unequal.
		return base.Equals(other)
		       && DisableFailureCheck.Equals(other.DisableFailureCheck)
		       && CommentOutInsteadOfDeleting.Equals(other.CommentOutInsteadOfDeleting)
		       && Lines.SequenceEqual(other.Lines)
		       && DeleteBlockBegin.Equals(other.DeleteBlockBegin)
		       && DeleteBlockEnd.Equals(other.DeleteBlockEnd)
		       && AutoFindEndIf.Equals(other.AutoFindEndIf);
	}

	/// <inheritdoc />
	public override bool Equals(object? obj)
	{
		// A null or a different type yields false; the reference check skips the field comparison
		// when an instance is compared with itself.
		return ReferenceEquals(this, obj) || (obj is DeleteFeatureRelationsTaskDM other && Equals(other));
	}

	#endregion

	#region Stringification

	/// <inheritdoc />
	public override string ToString()
	{
		// Lines print through ValueNoChange, while the block markers print through their own
		// ToString.
		return $"{base.ToString()} - Delete Feature Relations (Check {DisableFailureCheck}, " +
			$"Comment {CommentOutInsteadOfDeleting}): Feature Relations " +
			$"\"{string.Join(",", Lines.Select(line => line.ValueNoChange))}\", " +
			$"Block from {DeleteBlockBegin} to {DeleteBlockEnd} (EndIf {AutoFindEndIf})";
	}

	#endregion
}
