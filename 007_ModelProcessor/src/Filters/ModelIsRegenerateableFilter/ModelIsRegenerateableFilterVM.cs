/*
 * Filter settings view model with one flag, ForceRegeneration, which
 * ModelIsRegenerateableFilterView binds to.
 */
#nullable enable
namespace ModelProcessor.Filters.ModelIsRegenerateableFilter;

[FilterSettingsView(typeof(ModelIsRegenerateableFilterView))]
public sealed class ModelIsRegenerateableFilterVM : AbsFilterVM {
	private readonly ModelIsRegenerateableFilterDM _dataModel;

	public ModelIsRegenerateableFilterVM(ModelIsRegenerateableFilterDM dataModel) : base(dataModel) {
		_dataModel = dataModel;
	}

	public override ModelIsRegenerateableFilterDM DataModel => _dataModel;

	/// <summary>
	/// The getter reads the data model, so the view shows whatever the data model holds.
	/// </summary>
	public bool ForceRegeneration {
		get => DataModel.ForceRegeneration;
		set => SetDmProperty(val => DataModel.ForceRegeneration = val, DataModel.ForceRegeneration, value);
	}
}
