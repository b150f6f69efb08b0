/*
 * View model for the double-defined-parameters filter with no settings of its own. It is shown
 * with the generic EmptyUi view and only passes its data model to AbsFilterVM.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.DoubleDefinedParametersFilter
{
    [FilterSettingsView(typeof(EmptyUi<DoubleDefinedParametersFilterVM>))]
    public sealed class DoubleDefinedParametersFilterVM : AbsFilterVM
    {
        public DoubleDefinedParametersFilterVM(DoubleDefinedParametersFilterDM dataModel) : base(dataModel)
        {
        }
    }
}
