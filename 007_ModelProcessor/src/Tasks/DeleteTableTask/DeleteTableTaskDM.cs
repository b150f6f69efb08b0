/*
 * Task data for the table-deletion task: a model scope that defaults to drawings and an ordered
 * list of RegexValueQuadruple entries, with copying, equality and a text form. Clone makes a blank
 * instance and fills it through CloneFrom, which copies the base state first and then clones each
 * list entry. Equals builds on base equality and then compares the lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.DeleteTableTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls;

namespace ModelProcessor.Tasks.DeleteTableTask;

[GTXmlType("DeleteTable")]
[TaskViewModel(typeof(DeleteTableTaskVM))]
[TitleKey("Tasks_DeleteTableTask_Title")]
[DescriptionKey("Tasks_DeleteTableTask_Description")]
[HelpKey("mp_Task_DeleteTable")]
[TaskScope(Scope.Body)]
[TaskColor(TaskColor.Removing)]
[Categorized(Category.DrawingTable)]
[Since(2025, 5, 7)]
public sealed class DeleteTableTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<DeleteTableTaskDM>, IEquatable<DeleteTableTaskDM>
{
	/// <summary>
	/// The default scope holds only the drawing kind, unlike tasks that default to every model
	/// kind.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes>? CreoModelScope { get; set; } =
	[
		new(CreoModelKind.Drawing)
	];

	[field: GTXmlField("Tables")]
	public ObservableCollection<RegexValueQuadruple> Tables { get; set; } = [];

	/// <summary>
	/// The covariant return type lets callers get a DeleteTableTaskDM without casting.
	/// </summary>
	public sealed override DeleteTableTaskDM Clone()
	{
		DeleteTableTaskDM clone = new DeleteTableTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	public sealed override void CloneFrom(object instance)
	{
		var t = (DeleteTableTaskDM)instance;
		base.CloneFrom(t);
		// A new collection of per-entry clones is built, so later edits to either list leave the
		// other unchanged.
		Tables = [.. t.Tables.Select(static t => t.Clone())];
	}

	/// <summary>
	/// SequenceEqual depends on order: the same entries in another order are not equal.
	/// </summary>
	public bool Equals(DeleteTableTaskDM? other) => other is not null && (
			ReferenceEquals(this, other) ||
			(base.Equals(other)
				&& Tables.SequenceEqual(other.Tables))
		);

	public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is DeleteTableTaskDM other && Equals(other));

	public override string ToString() => base.ToString() + $" - Move Tables: [{string.Join(", ", Tables.Select(static t => t.ToString()))}]";
}
