/*
 * Filter settings view model that exposes one ModelSubtype value to ModelSubtypeFilterView.
 */
#nullable enable
namespace ModelProcessor.Filters.ModelSubtypeFilter;

[FilterSettingsView(typeof(ModelSubtypeFilterView))]
public sealed class ModelSubtypeFilterVM : AbsFilterVM {
	private readonly ModelSubtypeFilterDM _dataModel;

	public ModelSubtypeFilterVM(ModelSubtypeFilterDM dataModel) : base(dataModel) {
		_dataModel = dataModel;
	}

	/// <summary>
	/// Covariant return gives callers the concrete data model type.
	/// </summary>
	public override ModelSubtypeFilterDM DataModel => _dataModel;

	public ModelSubtype Subtype {
		get => DataModel.Subtype;
		set => SetDmProperty(val => DataModel.Subtype = val, DataModel.Subtype, value);
	}
}
