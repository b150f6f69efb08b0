/*
 * Wraps a layer-exists filter data model, adding nothing beyond AbsFilterWithNameVM.
 */
namespace ModelProcessor.Filters.LayerExistsFilter;

[FilterSettingsView(typeof(LayerExistsFilterView))]
public sealed class LayerExistsFilterVM : AbsFilterWithNameVM
{
	public LayerExistsFilterVM(LayerExistsFilterDM dataModel) : base(dataModel) { }
}
