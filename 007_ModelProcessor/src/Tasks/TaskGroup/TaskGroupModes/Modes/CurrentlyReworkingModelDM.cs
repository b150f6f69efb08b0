/*
 * Data model of the group mode for the model being reworked. It has no settings, so a clone is
 * just a new instance and any two instances compare equal.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Runs the tasks of the group once, on the model currently being reworked.
/// </summary>
[ActionGroupModeViewModel(typeof(CurrentlyReworkingModelVM))]
[GTXmlType("CurrentlyReworkingModel")]
[TitleKey("Tasks_TaskGroup_Mode_CurrentlyReworkingModel_Title"), DescriptionKey("Tasks_TaskGroup_Mode_CurrentlyReworkingModel_Description")]
public sealed class CurrentlyReworkingModelDM : AbsTaskGroupModeDM, IDeepCopyable<CurrentlyReworkingModelDM>, ICloneable, IEquatable<CurrentlyReworkingModelDM> {
	object ICloneable.Clone() => Clone();

	/// <summary>
	/// CloneFrom is not overridden here, so the inherited one copies nothing.
	/// </summary>
	public override CurrentlyReworkingModelDM Clone() {
		CurrentlyReworkingModelDM clone = new CurrentlyReworkingModelDM();
		clone.CloneFrom(this);
		return clone;
	}

	/// <summary>
	/// Any non-null instance is equal, since there is nothing to compare.
	/// </summary>
	public bool Equals(CurrentlyReworkingModelDM? other) => other is not null;

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is CurrentlyReworkingModelDM other) return Equals(other);
		return false;
	}

	public override string ToString() => "Currently Reworking Model";
}
