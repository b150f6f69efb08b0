/*
 * Holds two boolean settings of a task group mode, serialized under the XML names in its
 * attributes and paired with AllCombinedStatesVM through the ActionGroupModeViewModel attribute
 * that TaskGroupModeManager reads. Clone creates a fresh instance and lets CloneFrom copy base
 * state and both flags; equality compares just the two flags.
 */
using System.Windows;
using System.Windows.Controls;
using ModelProcessor.CommonSource;
using GTViewModelPalette;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
///     DataModel for <see cref="AbsTaskGroupModeDM">AbsTaskGroupMode</see>.
/// </summary>
[ActionGroupModeViewModel(typeof(AllCombinedStatesVM))]
[GTXmlType("AllCombinedStates")]
[TitleKey("Tasks_TaskGroup_Mode_AllCombinedStates_Title"), DescriptionKey("Tasks_TaskGroup_Mode_AllCombinedStates_Description")]
public sealed class AllCombinedStatesDM : AbsTaskGroupModeDM, ModelProcessorControls.DataClasses.IDeepCopyable<AllCombinedStatesDM>, ICloneable, IEquatable<AllCombinedStatesDM> {
	[field: GTXmlField("OnlyPublishedCombStates")]
	public bool OnlyPublishedCombStates {
		get;
		set;
	}

	[field: GTXmlField("CopyAnnotationsToDefault")]
	public bool CopyAnnotationsToDefault {
		get;
		set;
	}

	object ICloneable.Clone() => Clone();

	/// <summary>
	/// The cast throws InvalidCastException when instance is of another type.
	/// </summary>
	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.OnlyPublishedCombStates = ((AllCombinedStatesDM)instance).OnlyPublishedCombStates;
		this.CopyAnnotationsToDefault = ((AllCombinedStatesDM)instance).CopyAnnotationsToDefault;
	}

	public override AllCombinedStatesDM Clone() {
		AllCombinedStatesDM clone = new AllCombinedStatesDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(AllCombinedStatesDM? other) {
		if (other is null) return false;

		return this.OnlyPublishedCombStates == other.OnlyPublishedCombStates &&
			this.CopyAnnotationsToDefault == other.CopyAnnotationsToDefault;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is AllCombinedStatesDM other) return Equals(other);
		return false;
	}

	/// <summary>
	/// The text prints CopyAnnotationsToDefault before OnlyPublishedCombStates, the reverse of
	/// declaration order; with both at their false default it reads "All Combined Views (False,
	/// False)".
	/// </summary>
	public override string ToString() => $"All Combined Views ({CopyAnnotationsToDefault}, {OnlyPublishedCombStates})";
}
