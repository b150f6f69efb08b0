/*
 * Wraps a format-name filter data model, adding nothing beyond AbsFilterWithNameVM.
 */
namespace ModelProcessor.Filters.FormatNameFilter;

[FilterSettingsView(typeof(FormatNameFilterView))]
public sealed class FormatNameFilterVM : AbsFilterWithNameVM
{
	public FormatNameFilterVM(FormatNameFilterDM dataModel) : base(dataModel) { }
}
