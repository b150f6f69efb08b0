/*
 * View model for the error-occurred filter. It adds no properties, so the attribute pairs it with
 * EmptyUi.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ErrorOccurredFilter
{
    [FilterSettingsView(typeof (EmptyUi<ErrorOccurredFilterVM>))]
    public sealed class ErrorOccurredFilterVM : AbsFilterVM
    {
        public ErrorOccurredFilterVM(ErrorOccurredFilterDM dataModel) : base(dataModel)
        {
        }
    }
}
