/*
 * Data model of the all-sheets group mode, with its one setting, the frameless-sheet flag; copies
 * and equality both go by that flag alone.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Runs the tasks of the group on every sheet of the drawing.
/// </summary>
[ActionGroupModeViewModel(typeof(AllSheetsVM))]
[GTXmlType("AllSheets")]
[TitleKey("Tasks_TaskGroup_Mode_AllSheets_Title"), DescriptionKey("Tasks_TaskGroup_Mode_AllSheets_Description")]
public sealed class AllSheetsDM : AbsTaskGroupModeDM, IDeepCopyable<AllSheetsDM>, ICloneable, IEquatable<AllSheetsDM> {
	/// <summary>
	/// A sheet without a format keeps the current model.
	/// </summary>
	[field: GTXmlField("CurrentModelForFrameless")]
	public bool CurrentModelForFrameless { get; set; }

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		// The base CloneFrom copies nothing, so this flag is all a copy takes; the argument must
		// be an AllSheetsDM.
		this.CurrentModelForFrameless = ((AllSheetsDM)instance).CurrentModelForFrameless;
	}

	public override AllSheetsDM Clone() {
		AllSheetsDM clone = new AllSheetsDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(AllSheetsDM? other) {
		if (other is null) return false;

		return this.CurrentModelForFrameless == other.CurrentModelForFrameless;
	}

	public override bool Equals(object? obj) {
		// The == between this and an object compares references, so the same instance is equal at
		// once, without the flag check.
		if (this == obj) return true;
		if (obj is AllSheetsDM other) return Equals(other);
		return false;
	}

	/// <summary>
	/// With the flag set, this gives "All Sheets (current model for frameless sheets True)".
	/// </summary>
	public override string ToString() => $"All Sheets (current model for frameless sheets {CurrentModelForFrameless})";
}
