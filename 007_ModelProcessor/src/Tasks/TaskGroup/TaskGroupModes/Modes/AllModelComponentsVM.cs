/*
 * View model of the model-components group mode. Each of its four flags reads the data model and
 * writes through SetDmProperty, passing a setter lambda, the current value and the new one, so the
 * data model alone holds the settings.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="AllModelComponentsDM" />.
/// </summary>
[TaskGroupModeView(typeof(AllModelComponentsView))]
public sealed class AllModelComponentsVM : AbsTaskGroupModeVM {
	private readonly AllModelComponentsDM _dm;

	public AllModelComponentsVM(AllModelComponentsDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	public bool IncludeCurrentModel {
		get => _dm.IncludeCurrentModel;
		set => SetDmProperty(val => _dm.IncludeCurrentModel = val, IncludeCurrentModel, value);
	}

	public bool Recursive {
		get => _dm.Recursive;
		set => SetDmProperty(val => _dm.Recursive = val, Recursive, value);
	}

	public bool UseGeneric {
		get => _dm.UseGeneric;
		set => SetDmProperty(val => _dm.UseGeneric = val, UseGeneric, value);
	}

	public bool VisitOnce {
		get => _dm.VisitOnce;
		set => SetDmProperty(val => _dm.VisitOnce = val, VisitOnce, value);
	}

	#endregion
}
