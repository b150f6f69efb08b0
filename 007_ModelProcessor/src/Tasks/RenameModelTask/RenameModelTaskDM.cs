/*
 * Holds the settings of a task that renames models: a list of regex/value pairs, a session-only
 * flag and the model kinds it applies to, each tagged with an XML field name. Clone creates a new
 * instance and fills it through CloneFrom, which copies the base state before the task's own
 * fields. Equals compares the same fields, so a clone equals its source whenever its cloned
 * entries compare equal to the originals.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.RenameModelTask;

[GTXmlType("RenameModel")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(RenameModelTaskVM))]
[TitleKey("Tasks_RenameModelTask_Title")]
[DescriptionKey("Tasks_RenameModelTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 8, 5)]
[HelpKey("mp_Task_RenameModel")]
public sealed class RenameModelTaskDM : AbsTaskDM, IDeepCopyable<RenameModelTaskDM>, IEquatable<RenameModelTaskDM>
{
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [
		..CreoModelKindExtensions.AllCreoModelKinds().Select(static v => new CreoModelTypes(v))
	];
	[field: GTXmlField("Names")]
	public ObservableCollection<RegexValueTuple> Names { get; set; } = [];

	[field: GTXmlField("OnlyInSession")]
	public bool OnlyInSession { get; set; }

	public override void CloneFrom(object instance)
	{
		var value = (RenameModelTaskDM) instance;
		base.CloneFrom(value);
		// Builds a new collection from per-entry clones, so adding or removing names on the copy
		// leaves the source's list unchanged.
		this.Names = [..value.Names.Select(n => n.Clone())];
		this.OnlyInSession = value.OnlyInSession;
	}

	public override AbsTaskNodeDM Clone()
	{
		var clone = new RenameModelTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	RenameModelTaskDM IDeepCopyable<RenameModelTaskDM>.Clone()
	{
		return (RenameModelTaskDM) this.Clone();
	}

	public bool Equals(RenameModelTaskDM? other)
	{
		if (other is null)
			return false;
		if (ReferenceEquals(this, other))
			return true;
		// SequenceEqual compares Names in order, so the same entries in a different order make the
		// tasks unequal.
		return (base.Equals(other)) && (this.Names.SequenceEqual(other.Names)) && (OnlyInSession == other.OnlyInSession);
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		return obj is RenameModelTaskDM other && this.Equals(other);
	}

	public override string ToString()
	{
		return $"{base.ToString()} - Rename Models {string.Join(", ", this.Names.Select(n => n.ToString()))} - {OnlyInSession}";
	}
}
