/*
 * Passes its SimpRepExistsFilterDM to AbsFilterWithNameVM and, through the attribute, names
 * SimpRepExistsFilterView as the settings view; it adds no members.
 */
namespace ModelProcessor.Filters.SimpRepExistsFilter
{
    using ModelProcessor.CommonSource;
    using ModelProcessor.CommonSource.Enums;
    using ModelProcessor.UI;

    [FilterSettingsView(typeof(SimpRepExistsFilterView))]
    public sealed class SimpRepExistsFilterVM : AbsFilterWithNameVM
    {
        public SimpRepExistsFilterVM(SimpRepExistsFilterDM dataModel)
            : base(dataModel)
        {
        }
    }
}
