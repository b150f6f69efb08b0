/*
 * View model of the instances group mode; its one flag, Recursive, is read from the data model and
 * written to it through SetDmProperty.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="AllInstancesDM" />.
/// </summary>
[TaskGroupModeView(typeof(AllInstancesView))]
public sealed class AllInstancesVM : AbsTaskGroupModeVM {
	private readonly AllInstancesDM _dm;

	public AllInstancesVM(AllInstancesDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public bool Recursive {
		get => _dm.Recursive;
		set => SetDmProperty(val => _dm.Recursive = val, Recursive, value);
	}

	#endregion
}
