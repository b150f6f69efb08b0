#nullable enable
namespace ModelProcessor.Filters.ModelPathFilter;

/// <summary>
/// UI wrapper for <see cref="AbsFilterWithNameVM"/>
/// </summary>
[FilterSettingsView(typeof(ModelPathFilterView))]
public sealed class ModelPathFilterVM : AbsFilterWithNameVM {
	/// <summary>
	/// Adds nothing to the base; the attribute links this view model to ModelPathFilterView.
	/// </summary>
	public ModelPathFilterVM(ModelPathFilterDM dataModel) : base(dataModel) {
		/* Nothing to do */
	}
}
