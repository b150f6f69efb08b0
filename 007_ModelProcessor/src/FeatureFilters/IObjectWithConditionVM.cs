/*
 * View model side: a settable condition view model plus a getter for the owning data model.
 */
using ModelProcessor.Filters;

namespace ModelProcessor.FeatureFilters
{
    public interface IObjectWithConditionVM
    {
        AbsFilterNodeVM Condition { get; set; }
        IObjectWithConditionDM ConditionObjectDataModel { get; }
    }
}
