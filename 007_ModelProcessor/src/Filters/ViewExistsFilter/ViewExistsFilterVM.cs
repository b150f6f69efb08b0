/*
 * View model for the view-exists filter, adding no members to AbsFilterWithNameVM.
 */
namespace ModelProcessor.Filters.ViewExistsFilter;

[FilterSettingsView(typeof(ViewExistsFilterView))]
public sealed class ViewExistsFilterVM : AbsFilterWithNameVM
{
    public ViewExistsFilterVM(ViewExistsFilterDM dataModel) : base(dataModel)
    {
    }
}
