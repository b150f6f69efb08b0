/*
 * Data model of the task that edits combined views whose names match a RegexValue pattern, adding
 * that pattern to the state kept by AbsEditCombinedViewTaskDM. CloneFrom copies base state first
 * and then a clone of the pattern. Clone creates an empty instance and fills it through CloneFrom.
 */
using GTViewModelPalette;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditCombinedViewTask;

/// <summary>
/// Changes the combined views whose name matches Name.
/// </summary>
[GTXmlType("EditCombinedView")]
[Categorized(Category.CombinedState)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EditCombinedViewTaskVM))]
[TitleKey("Tasks_EditCombinedViewTask_Title")]
[DescriptionKey("Tasks_EditCombinedViewTask_Description")]
[TaskScope(Scope.Body)]
public sealed class EditCombinedViewTaskDM : AbsEditCombinedViewTaskDM, IDeepCopyable<EditCombinedViewTaskDM>, IEquatable<EditCombinedViewTaskDM>
{
	/// <summary>
	/// Defaults to one entry per kind from AllSolidCreoModelKinds.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// The combined views to change.
	/// </summary>
	[field: GTXmlField("Name")]
	public RegexValue Name { get; set; } = new();

	public override void CloneFrom(object instance)
	{
		var other = (EditCombinedViewTaskDM)instance;
		base.CloneFrom(other);
		// The pattern is replaced by its Clone result rather than sharing the source's instance.
		Name = other.Name.Clone();
	}

	public override AbsTaskNodeDM Clone()
	{
		EditCombinedViewTaskDM result = new();
		result.CloneFrom(this);
		return result;
	}

	EditCombinedViewTaskDM IDeepCopyable<EditCombinedViewTaskDM>.Clone() => (EditCombinedViewTaskDM)Clone();

	/// <summary>
	/// Null gives false and the same instance gives true; otherwise both base state and Name must
	/// be equal.
	/// </summary>
	public bool Equals(EditCombinedViewTaskDM? other) => other is not null && (
		ReferenceEquals(this, other) || (base.Equals(other) && Name.Equals(other.Name)));

	/// <summary>
	/// The type pattern rejects null and other task types before the typed Equals runs.
	/// </summary>
	public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is EditCombinedViewTaskDM other && Equals(other));

	public override string ToString() => $"{base.ToString()} - Edit combined view {Name}";
}
