using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Opens another model and runs the tasks of the group on it.
/// </summary>
[ActionGroupModeViewModel(typeof(OtherModelVM))]
[GTXmlType("OtherModel")]
[TitleKey("Tasks_TaskGroup_Mode_OtherModel_Title"), DescriptionKey("Tasks_TaskGroup_Mode_OtherModel_Description")]
public sealed class OtherModelDM : AbsTaskGroupModeDM, IDeepCopyable<OtherModelDM>, ICloneable, IEquatable<OtherModelDM> {
	/// <summary>
	/// File name of the model.
	/// </summary>
	[field: GTXmlField("FileName")]
	public string FileName { get; set; } = "";

	/// <summary>
	/// Kind of the model.
	/// </summary>
	[field: GTXmlField("ImportKind")]
	public CreoModelKind ImportKind { get; set; } = CreoModelKind.Part;

	/// <summary>
	/// What is removed from the session after the group.
	/// </summary>
	[field: GTXmlField("RemoveAfterGroup")]
	public RemoveAfterGroupMode RemoveAfterGroup { get; set; }

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.FileName = ((OtherModelDM)instance).FileName;
		this.ImportKind = ((OtherModelDM)instance).ImportKind;
		this.RemoveAfterGroup = ((OtherModelDM)instance).RemoveAfterGroup;
	}

	public override OtherModelDM Clone() {
		OtherModelDM clone = new OtherModelDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(OtherModelDM? other) {
		if (other is null) return false;

		return this.FileName == other.FileName &&
			this.ImportKind == other.ImportKind &&
			this.RemoveAfterGroup == other.RemoveAfterGroup;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is OtherModelDM other) return Equals(other);
		return false;
	}

	public override string ToString() => $"Other Model {FileName} ({ImportKind}, remove after group: {RemoveAfterGroup})";
}
