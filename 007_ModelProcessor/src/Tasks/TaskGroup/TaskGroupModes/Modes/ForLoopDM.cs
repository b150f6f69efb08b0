using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Runs the tasks of the group for each value of a loop variable, from the start value while it is less than the end value.
/// </summary>
[ActionGroupModeViewModel(typeof(ForLoopVM))]
[GTXmlType("ForLoop")]
[TitleKey("Tasks_TaskGroup_Mode_ForLoop_Title"), DescriptionKey("Tasks_TaskGroup_Mode_ForLoop_Description")]
public sealed class ForLoopDM : AbsTaskGroupModeDM, IDeepCopyable<ForLoopDM>, ICloneable, IEquatable<ForLoopDM> {
	/// <summary>
	/// First value of the loop variable.
	/// </summary>
	[field: GTXmlField("StartValue")]
	public string StartValue { get; set; } = "0";

	/// <summary>
	/// Added to the loop variable after each pass.
	/// </summary>
	[field: GTXmlField("Increment")]
	public string Increment { get; set; } = "1";

	/// <summary>
	/// The loop runs while the variable is less than this value.
	/// </summary>
	[field: GTXmlField("EndValueLt")]
	public string EndValueLt { get; set; } = "1";

	/// <summary>
	/// Name of the user variable that holds the current value.
	/// </summary>
	[field: GTXmlField("LoopVariable")]
	public string LoopVariable { get; set; } = "";

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.StartValue = ((ForLoopDM)instance).StartValue;
		this.Increment = ((ForLoopDM)instance).Increment;
		this.EndValueLt = ((ForLoopDM)instance).EndValueLt;
		this.LoopVariable = ((ForLoopDM)instance).LoopVariable;
	}

	public override ForLoopDM Clone() {
		ForLoopDM clone = new ForLoopDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(ForLoopDM? other) {
		if (other is null) return false;

		return this.StartValue == other.StartValue &&
			this.Increment == other.Increment &&
			this.EndValueLt == other.EndValueLt &&
			this.LoopVariable == other.LoopVariable;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is ForLoopDM other) return Equals(other);
		return false;
	}

	public override string ToString() => $"For {LoopVariable} = {StartValue}; {LoopVariable} < {EndValueLt}; {LoopVariable} += {Increment}";
}
