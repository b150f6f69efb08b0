/*
 * Passes its data model to AbsFilterWithNameVM unchanged and, through the attribute, names
 * CrossSectionExistsFilterView as its settings view.
 */
using ModelProcessor.Filters.CrossSectionExistsFilter;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.CrossSectionExistsFilter
{
    [FilterSettingsView(typeof(CrossSectionExistsFilterView))]
    public sealed class CrossSectionExistsFilterVM : AbsFilterWithNameVM
    {
        public CrossSectionExistsFilterVM(CrossSectionExistsFilterDM dataModel) : base(dataModel) { }
    }
}
