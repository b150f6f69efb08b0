namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="CurrentlyReworkingModelDM" />.
/// </summary>
public sealed class CurrentlyReworkingModelVM : AbsTaskGroupModeVM {
	public CurrentlyReworkingModelVM(CurrentlyReworkingModelDM dm) : base(dm) {
	}
}
