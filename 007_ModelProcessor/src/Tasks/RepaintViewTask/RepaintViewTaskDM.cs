/*
 * Defines the data for a repaint-view task, which has no settings of its own beyond the model
 * kinds it applies to. Clone relies on the inherited CloneFrom to copy that state. Equality
 * reduces to the base comparison after the null and reference checks.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RepaintViewTask;

[GTXmlType("RepaintView")]
[Categorized(Category.Environment)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(RepaintViewTaskVM))]
[TitleKey("Tasks_RepaintViewTask_Title")]
[DescriptionKey("Tasks_RepaintViewTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 5, 12)]
public sealed class RepaintViewTaskDM :
	AbsTaskDM,
	IDeepCopyable<RepaintViewTaskDM>,
	IEquatable<RepaintViewTaskDM>
{
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [
		..CreoModelKindExtensions.AllCreoModelKinds().Select(static v => new CreoModelTypes(v))
	];

	public override AbsTaskNodeDM Clone()
	{
		var clone = new RepaintViewTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	RepaintViewTaskDM IDeepCopyable<RepaintViewTaskDM>.Clone()
	{
		return (RepaintViewTaskDM) this.Clone();
	}

	public bool Equals(RepaintViewTaskDM? other)
	{
		if (other is null)
			return false;
		if (ReferenceEquals(this, other))
			return true;
		// With no fields of its own, two repaint tasks are equal whenever their base state is
		// equal.
		return base.Equals(other);
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		// Pattern matching makes null, or any object of another type, compare unequal.
		return obj is RepaintViewTaskDM other && this.Equals(other);
	}

	public override string ToString()
	{
		return base.ToString() + " - Finished repainting view";
	}
}
