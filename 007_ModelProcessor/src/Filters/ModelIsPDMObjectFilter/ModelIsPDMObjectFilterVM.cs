/*
 * Exposes five bool settings of a filter data model to ModelIsPDMObjectFilterView. Each getter
 * reads the data model. Each setter hands SetDmProperty a lambda that stores the value, along with
 * the current value and the new one.
 */
#nullable enable
namespace ModelProcessor.Filters.ModelIsPDMObjectFilter;

/// <summary>
/// Each flag reads and writes the data model directly.
/// </summary>
[FilterSettingsView(typeof(ModelIsPDMObjectFilterView))]
public sealed class ModelIsPDMObjectFilterVM : AbsFilterVM {
	/// <summary>
	/// Kept with its concrete type so that DataModel can return ModelIsPDMObjectFilterDM rather
	/// than the base class's type.
	/// </summary>
	private readonly ModelIsPDMObjectFilterDM _dataModel;

	public ModelIsPDMObjectFilterVM(ModelIsPDMObjectFilterDM dataModel) : base(dataModel) {
		_dataModel = dataModel;
	}

	/// <summary>
	/// Covariant override: code holding this class gets the concrete data model without a cast.
	/// </summary>
	public override ModelIsPDMObjectFilterDM DataModel => _dataModel;

	public bool FromHdd {
		get => DataModel.FromHdd;
		set => SetDmProperty(val => DataModel.FromHdd = val, DataModel.FromHdd, value);
	}

	public bool NeverSaved {
		get => DataModel.NeverSaved;
		set => SetDmProperty(val => DataModel.NeverSaved = val, DataModel.NeverSaved, value);
	}

	public bool FromCommonspaceAndCheckedOut {
		get => DataModel.FromCommonspaceAndCheckedOut;
		set => SetDmProperty(val => DataModel.FromCommonspaceAndCheckedOut = val, DataModel.FromCommonspaceAndCheckedOut, value);
	}

	public bool FromCommonspaceAndCheckedIn {
		get => DataModel.FromCommonspaceAndCheckedIn;
		set => SetDmProperty(val => DataModel.FromCommonspaceAndCheckedIn = val, DataModel.FromCommonspaceAndCheckedIn, value);
	}

	public bool FromWorkspace {
		get => DataModel.FromWorkspace;
		set => SetDmProperty(val => DataModel.FromWorkspace = val, DataModel.FromWorkspace, value);
	}
}
