/*
 * View model with no settings of its own; the attribute pairs it with the generic EmptyUi view.
 */
namespace ModelProcessor.Filters.PartIsSkeletonFilter
{
    using ModelProcessor.UI;

    [FilterSettingsView(typeof(EmptyUi<PartIsSkeletonFilterVM>))]
    public sealed class PartIsSkeletonFilterVM : AbsFilterVM
    {
        public PartIsSkeletonFilterVM(PartIsSkeletonFilterDM dataModel)
            : base(dataModel)
        {
        }
    }
}
