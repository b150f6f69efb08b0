/*
 * Data model of the group mode that names a simplified representation; its Name is the whole
 * setting, copied by CloneFrom and compared by Equals.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Activates a simplified representation of the model and runs the tasks of the group on it.
/// </summary>
[ActionGroupModeViewModel(typeof(CustomSimplifiedRepresentationVM))]
[GTXmlType("CustomSimplifiedRepresentation")]
[TitleKey("Tasks_TaskGroup_Mode_CustomSimplifiedRepresentation_Title"), DescriptionKey("Tasks_TaskGroup_Mode_CustomSimplifiedRepresentation_Description")]
public sealed class CustomSimplifiedRepresentationDM : AbsTaskGroupModeDM, IDeepCopyable<CustomSimplifiedRepresentationDM>, ICloneable, IEquatable<CustomSimplifiedRepresentationDM> {
	/// <summary>
	/// Name of the simplified representation.
	/// </summary>
	[field: GTXmlField("Name")]
	public string Name { get; set; } = "";

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		// The argument must be a CustomSimplifiedRepresentationDM; the base CloneFrom copies
		// nothing.
		this.Name = ((CustomSimplifiedRepresentationDM)instance).Name;
	}

	public override CustomSimplifiedRepresentationDM Clone() {
		CustomSimplifiedRepresentationDM clone = new CustomSimplifiedRepresentationDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(CustomSimplifiedRepresentationDM? other) {
		if (other is null) return false;

		// This is an ordinal, case-sensitive string comparison, so "Rep1" and "rep1" count as two
		// different settings.
		return this.Name == other.Name;
	}

	public override bool Equals(object? obj) {
		// The == here compares references, so the same instance is equal without the Name check.
		if (this == obj) return true;
		if (obj is CustomSimplifiedRepresentationDM other) return Equals(other);
		return false;
	}

	/// <summary>
	/// A Name of "Rep1" gives "Custom Simplified Representation Rep1"; an empty Name leaves a
	/// trailing space.
	/// </summary>
	public override string ToString() => $"Custom Simplified Representation {Name}";
}
