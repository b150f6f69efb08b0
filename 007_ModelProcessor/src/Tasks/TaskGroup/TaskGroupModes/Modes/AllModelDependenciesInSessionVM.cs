/*
 * Exposes the data model's single flag for binding, and its TaskGroupModeView attribute names the
 * settings view that CreateSettingsUi builds.
 */
using CommunityToolkit.Mvvm.Input;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="AllModelDependenciesInSessionDM" />.
/// </summary>
[TaskGroupModeView(typeof(AllModelDependenciesInSessionView))]
public sealed class AllModelDependenciesInSessionVM : AbsTaskGroupModeVM {
	private AllModelDependenciesInSessionDM tm;

	public AllModelDependenciesInSessionVM(AllModelDependenciesInSessionDM dm) : base(dm) {
		tm = dm;
	}

	#region Properties

	public bool IncludeCurrentModel {
		get => tm.IncludeCurrentModel;
		// The setter lambda, the current value and the new value are handed to the base helper,
		// which writes the data model.
		set => SetDmProperty(val => tm.IncludeCurrentModel = val, IncludeCurrentModel, value);
	}

	#endregion
}
