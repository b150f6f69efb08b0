/*
 * View model of the combined-states group mode. Both flags are read from the data model and
 * written through SetDmProperty with their current and new value, so this class keeps no state
 * besides the data model.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="AllCombinedStatesDM" />.
/// </summary>
[TaskGroupModeView(typeof(AllCombinedStatesView))]
public sealed class AllCombinedStatesVM : AbsTaskGroupModeVM {
	private readonly AllCombinedStatesDM _dm;

	public AllCombinedStatesVM(AllCombinedStatesDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public bool OnlyPublishedCombStates {
		get => _dm.OnlyPublishedCombStates;
		set => SetDmProperty(val => _dm.OnlyPublishedCombStates = val, OnlyPublishedCombStates, value);
	}

	public bool CopyAnnotationsToDefault {
		get => _dm.CopyAnnotationsToDefault;
		set => SetDmProperty(val => _dm.CopyAnnotationsToDefault = val, CopyAnnotationsToDefault, value);
	}

	#endregion
}
