/*
 * Holds the settings of a task that renames simplified representations: a list of regex/value
 * pairs and the model kinds it applies to, each tagged with an XML field name. It follows the same
 * pattern as the other rename tasks. Clone fills a new instance through CloneFrom, and Equals
 * compares the base state and the Names list in order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RenameSimpRepTask;

[GTXmlType("RenameSimpRep")]
[Categorized(Category.SimpRep)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(RenameSimpRepTaskVM))]
[TitleKey("Tasks_RenameSimpRepTask_Title")]
[DescriptionKey("Tasks_RenameSimpRepTask_Description")]
[TaskScope(Scope.Body)]
[HelpKeyAttribute("mp_Task_RenameSimplRepres")]
[Since(2024, 11, 19)]
public sealed class RenameSimpRepTaskDM :
	AbsTaskDM,
	IDeepCopyable<RenameSimpRepTaskDM>,
	IEquatable<RenameSimpRepTaskDM>
{
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [
		..CreoModelKindExtensions.AllSolidCreoModelKinds().Select(static v => new CreoModelTypes(v))
	];
	[field: GTXmlField("Names")]
	public ObservableCollection<RegexValueTuple> Names { get; set; } = [];

	public override void CloneFrom(object instance)
	{
		var value = (RenameSimpRepTaskDM) instance;
		base.CloneFrom(value);
		// Runs after base.CloneFrom and builds a new list of cloned entries, so the copy and the
		// source do not share a collection.
		this.Names = [..value.Names.Select(n => n.Clone())];
	}

	public override AbsTaskNodeDM Clone()
	{
		var clone = new RenameSimpRepTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	RenameSimpRepTaskDM IDeepCopyable<RenameSimpRepTaskDM>.Clone()
	{
		return (RenameSimpRepTaskDM) this.Clone();
	}

	public bool Equals(RenameSimpRepTaskDM? other)
	{
		if (other is null)
			return false;
		if (ReferenceEquals(this, other))
			return true;
		return true &&
		       (base.Equals(other)) &&
		       (this.Names.SequenceEqual(other.Names));
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		return obj is RenameSimpRepTaskDM other && this.Equals(other);
	}

	public override string ToString()
	{
		// The entries are joined with ", " after the fixed label. An empty Names list leaves only
		// the label.
		return base.ToString() + " - Rename Simplified Representations "
			+ string.Join(", ", this.Names.Select(n => n.ToString()));
	}
}
