/*
 * Holds the settings of a task that renames parameters as an ordered list of ParameterRenameOpDM
 * operations, plus the model kinds it applies to. Clone creates a fresh task, and CloneFrom
 * replaces its operation list with per-operation clones before copying the base state. Equals and
 * ToString walk the same list in order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RenameParameterTask;

[GTXmlType("RenameParameter")]
[Categorized(Category.Parameter)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(RenameParameterTaskVM))]
[TitleKey("Tasks_RenameParameterTask_Title")]
[DescriptionKey("Tasks_RenameParameterTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_RenameParam")]
[Since(2024, 10, 30)]
public sealed class RenameParameterTaskDM :
	AbsTaskDM,
	IDeepCopyable<RenameParameterTaskDM>,
	IEquatable<RenameParameterTaskDM>
{
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [
		..CreoModelKindExtensions.AllCreoModelKinds().Select(static kind => new CreoModelTypes(kind))
	];
	[field: GTXmlField("RenameOps")]
	public ObservableCollection<ParameterRenameOpDM> RenameOps { get; set; } = [new ParameterRenameOpDM()];

	public override void CloneFrom(object instance)
	{
		var value = (RenameParameterTaskDM) instance;
		// Each operation is copied with its own Clone into a new list, so the copy holds separate
		// operation objects from the source.
		this.RenameOps = [..value.RenameOps.Select(o => o.Clone())];
		base.CloneFrom(value);
	}

	public override AbsTaskNodeDM Clone()
	{
		var clone = new RenameParameterTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	RenameParameterTaskDM IDeepCopyable<RenameParameterTaskDM>.Clone()
	{
		return (RenameParameterTaskDM) this.Clone();
	}

	public bool Equals(RenameParameterTaskDM? other)
	{
		if (other is null)
			return false;
		if (ReferenceEquals(this, other))
			return true;
		return (base.Equals(other)) && (this.RenameOps.SequenceEqual(other.RenameOps));
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		return obj is RenameParameterTaskDM other && this.Equals(other);
	}

	public override string ToString()
	{
		// string.Join calls each operation's ToString, so two operations give "<base> - Rename
		// Parameters: <op1>, <op2>".
		return $"{base.ToString()} - Rename Parameters: {string.Join(", ", this.RenameOps)}";
	}
}
