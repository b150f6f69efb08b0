/*
 * View model of the all-bodies group mode. The flags and the user variable name are forwarded to
 * the data model through SetDmProperty, while the body filter gets a view model of its own.
 */
using ModelProcessor.CommonSource.BodyFilter;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="AllBodiesDM" />.
/// </summary>
[TaskGroupModeView(typeof(AllBodiesView))]
public sealed class AllBodiesVM : AbsTaskGroupModeVM {
	private readonly AllBodiesDM _dm;
	private BodyFilterVM _bodyFilter;

	public AllBodiesVM(AllBodiesDM dm) : base(dm) {
		_dm = dm;
		// Wraps the data model's filter once, when this view model is built.
		_bodyFilter = new BodyFilterVM(dm.BodyFilter);
	}

	#region Properties

	public bool SetEachBodyActive {
		get => _dm.SetEachBodyActive;
		set => SetDmProperty(val => _dm.SetEachBodyActive = val, SetEachBodyActive, value);
	}

	public bool HideAllOtherBodies {
		get => _dm.HideAllOtherBodies;
		set => SetDmProperty(val => _dm.HideAllOtherBodies = val, HideAllOtherBodies, value);
	}

	public string StoreBodyNameToUserVariable {
		get => _dm.StoreBodyNameToUserVariable;
		set => SetDmProperty(val => _dm.StoreBodyNameToUserVariable = val, StoreBodyNameToUserVariable, value);
	}

	/// <summary>
	/// The filter of the bodies the group visits; setting it stores the filter's data model.
	/// </summary>
	public BodyFilterVM BodyFilter {
		get => _bodyFilter;
		set {
			// The data model's filter is replaced before SetProperty runs, whatever SetProperty
			// then decides; a null value throws here.
			_dm.BodyFilter = value.DataModel;
			SetProperty(ref _bodyFilter, value);
		}
	}

	public bool BodyFilterEnabled {
		get => _dm.BodyFilterEnabled;
		set => SetDmProperty(val => _dm.BodyFilterEnabled = val, BodyFilterEnabled, value);
	}

	#endregion
}
