using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Runs the tasks of the group on every instance of the family table of the model.
/// </summary>
[ActionGroupModeViewModel(typeof(AllInstancesVM))]
[GTXmlType("AllInstances")]
[TitleKey("Tasks_TaskGroup_Mode_AllInstances_Title"), DescriptionKey("Tasks_TaskGroup_Mode_AllInstances_Description")]
public sealed class AllInstancesDM : AbsTaskGroupModeDM, IDeepCopyable<AllInstancesDM>, ICloneable, IEquatable<AllInstancesDM> {
	/// <summary>
	/// Also visits the instances of nested family tables.
	/// </summary>
	[field: GTXmlField("Recursive")]
	public bool Recursive { get; set; }

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.Recursive = ((AllInstancesDM)instance).Recursive;
	}

	public override AllInstancesDM Clone() {
		AllInstancesDM clone = new AllInstancesDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(AllInstancesDM? other) {
		if (other is null) return false;

		return this.Recursive == other.Recursive;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is AllInstancesDM other) return Equals(other);
		return false;
	}

	public override string ToString() => $"All Instances (Recursive {Recursive})";
}
