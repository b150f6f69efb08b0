/*
 * Binds the new drawing's name and its template name and folder for NewDrawingCreatedView. The
 * getters read the NewDrawingCreatedDM directly, and the setters pass through SetDmProperty.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="NewDrawingCreatedDM" />.
/// </summary>
[TaskGroupModeView(typeof(NewDrawingCreatedView))]
public sealed class NewDrawingCreatedVM : AbsTaskGroupModeVM {
	/// <summary>
	/// This is the same instance that is handed to the base constructor, kept as the concrete type
	/// so the properties can reach its fields.
	/// </summary>
	private readonly NewDrawingCreatedDM _dm;

	public NewDrawingCreatedVM(NewDrawingCreatedDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public string Name {
		get => _dm.Name;
		set => SetDmProperty(val => _dm.Name = val, Name, value);
	}

	public string TemplateName {
		get => _dm.TemplateName;
		set => SetDmProperty(val => _dm.TemplateName = val, TemplateName, value);
	}

	public string TemplatePath {
		get => _dm.TemplatePath;
		set => SetDmProperty(val => _dm.TemplatePath = val, TemplatePath, value);
	}

	#endregion
}
