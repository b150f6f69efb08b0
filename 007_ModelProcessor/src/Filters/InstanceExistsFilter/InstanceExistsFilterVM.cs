/*
 * Wraps an instance-exists filter data model, adding nothing beyond AbsFilterWithNameVM.
 */
namespace ModelProcessor.Filters.InstanceExistsFilter;

[FilterSettingsView(typeof(InstanceExistsFilterView))]
public sealed class InstanceExistsFilterVM : AbsFilterWithNameVM
{
	public InstanceExistsFilterVM(InstanceExistsFilterDM dataModel) : base(dataModel) { }
}
