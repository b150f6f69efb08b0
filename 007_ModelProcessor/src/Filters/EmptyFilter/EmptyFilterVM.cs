/*
 * View model without settings; EmptyUi displays it and the base class holds the data model.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.EmptyFilter
{
    [FilterSettingsView(typeof (EmptyUi<EmptyFilterVM>))]
    public sealed class EmptyFilterVM : AbsFilterVM
    {
        public EmptyFilterVM(EmptyFilterDM dataModel) : base(dataModel)
        {
        }
    }
}
