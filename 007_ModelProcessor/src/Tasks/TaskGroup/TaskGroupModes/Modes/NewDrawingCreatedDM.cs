using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Creates a new drawing of the model and runs the tasks of the group on it.
/// </summary>
[ActionGroupModeViewModel(typeof(NewDrawingCreatedVM))]
[GTXmlType("NewDrawingCreated")]
[TitleKey("Tasks_TaskGroup_Mode_NewDrawingCreated_Title"), DescriptionKey("Tasks_TaskGroup_Mode_NewDrawingCreated_Description")]
public sealed class NewDrawingCreatedDM : AbsTaskGroupModeDM, IDeepCopyable<NewDrawingCreatedDM>, ICloneable, IEquatable<NewDrawingCreatedDM> {
	/// <summary>
	/// Name of the new drawing.
	/// </summary>
	[field: GTXmlField("Name")]
	public string Name { get; set; } = "";

	/// <summary>
	/// Name of the drawing template.
	/// </summary>
	[field: GTXmlField("TemplateName")]
	public string TemplateName { get; set; } = "";

	/// <summary>
	/// Folder of the drawing template.
	/// </summary>
	[field: GTXmlField("TemplatePath")]
	public string TemplatePath { get; set; } = "";

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.Name = ((NewDrawingCreatedDM)instance).Name;
		this.TemplateName = ((NewDrawingCreatedDM)instance).TemplateName;
		this.TemplatePath = ((NewDrawingCreatedDM)instance).TemplatePath;
	}

	public override NewDrawingCreatedDM Clone() {
		NewDrawingCreatedDM clone = new NewDrawingCreatedDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(NewDrawingCreatedDM? other) {
		if (other is null) return false;

		return this.Name == other.Name &&
			this.TemplateName == other.TemplateName &&
			this.TemplatePath == other.TemplatePath;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is NewDrawingCreatedDM other) return Equals(other);
		return false;
	}

	public override string ToString() => $"New Drawing Created ({Name} from template {TemplateName} in {TemplatePath})";
}
