/*
 * View model of the simplified-representation group mode. Name is read from the data model and
 * written through SetDmProperty with its current and new value, so the data model keeps the only
 * copy.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="CustomSimplifiedRepresentationDM" />.
/// </summary>
[TaskGroupModeView(typeof(CustomSimplifiedRepresentationView))]
public sealed class CustomSimplifiedRepresentationVM : AbsTaskGroupModeVM {
	private readonly CustomSimplifiedRepresentationDM _dm;

	public CustomSimplifiedRepresentationVM(CustomSimplifiedRepresentationDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public string Name {
		get => _dm.Name;
		set => SetDmProperty(val => _dm.Name = val, Name, value);
	}

	#endregion
}
