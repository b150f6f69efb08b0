/*
 * Holds one serialized flag for a task group mode and is paired with
 * AllModelDependenciesInSessionVM through the ActionGroupModeViewModel attribute. Clone, CloneFrom
 * and Equals all work on that single flag plus inherited state.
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
[ActionGroupModeViewModel(typeof(AllModelDependenciesInSessionVM))]
[GTXmlType("AllModelDependenciesInSession")]
[TitleKey("Tasks_TaskGroup_Mode_AllModelDependenciesInSession_Title"), DescriptionKey("Tasks_TaskGroup_Mode_AllModelDependenciesInSession_Description")]
public sealed class AllModelDependenciesInSessionDM : AbsTaskGroupModeDM, ModelProcessorControls.DataClasses.IDeepCopyable<AllModelDependenciesInSessionDM>, ICloneable, IEquatable<AllModelDependenciesInSessionDM> {
	[field: GTXmlField("IncludeCurrentModel")]
	public bool IncludeCurrentModel {
		get;
		set;
	}

	object ICloneable.Clone() => Clone();

	/// <summary>
	/// The cast throws InvalidCastException for an instance of another type.
	/// </summary>
	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.IncludeCurrentModel = ((AllModelDependenciesInSessionDM)instance).IncludeCurrentModel;
	}

	public override AllModelDependenciesInSessionDM Clone() {
		AllModelDependenciesInSessionDM clone = new AllModelDependenciesInSessionDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(AllModelDependenciesInSessionDM? other) {
		if (other is null) return false;

		return this.IncludeCurrentModel == other.IncludeCurrentModel;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is AllModelDependenciesInSessionDM other) return Equals(other);
		return false;
	}

	/// <summary>
	/// The suffix appears only when the flag is true, giving "All Model Dependencies in Session
	/// (include current model)"; otherwise just the base text.
	/// </summary>
	public override string ToString() => "All Model Dependencies in Session" + (IncludeCurrentModel ? " (include current model)" : "");
}
