/*
 * View model of the all-sheets group mode; its one flag reads from the data model and writes back
 * through SetDmProperty, so no copy of the setting lives here.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="AllSheetsDM" />.
/// </summary>
[TaskGroupModeView(typeof(AllSheetsView))]
public sealed class AllSheetsVM : AbsTaskGroupModeVM {
	private readonly AllSheetsDM _dm;

	public AllSheetsVM(AllSheetsDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public bool CurrentModelForFrameless {
		get => _dm.CurrentModelForFrameless;
		set => SetDmProperty(val => _dm.CurrentModelForFrameless = val, CurrentModelForFrameless, value);
	}

	#endregion
}
