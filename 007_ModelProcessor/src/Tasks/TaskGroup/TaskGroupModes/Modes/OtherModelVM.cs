/*
 * Binds the file name, model kind and removal mode of an OtherModelDM for OtherModelView. Each
 * getter reads the data model, and each setter routes through SetDmProperty.
 */
using ModelProcessor.CommonSource;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="OtherModelDM" />.
/// </summary>
[TaskGroupModeView(typeof(OtherModelView))]
public sealed class OtherModelVM : AbsTaskGroupModeVM {
	private readonly OtherModelDM _dm;

	public OtherModelVM(OtherModelDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public string FileName {
		get => _dm.FileName;
		set => SetDmProperty(val => _dm.FileName = val, FileName, value);
	}

	/// <summary>
	/// CreoModelKind comes from ModelProcessor.CommonSource, which is why that using is needed.
	/// </summary>
	public CreoModelKind ImportKind {
		get => _dm.ImportKind;
		set => SetDmProperty(val => _dm.ImportKind = val, ImportKind, value);
	}

	public RemoveAfterGroupMode RemoveAfterGroup {
		get => _dm.RemoveAfterGroup;
		set => SetDmProperty(val => _dm.RemoveAfterGroup = val, RemoveAfterGroup, value);
	}

	#endregion
}
