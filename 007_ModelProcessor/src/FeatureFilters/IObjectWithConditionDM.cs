/*
 * Marks a data model that holds a readable and writable filter node condition.
 */
using ModelProcessor.Filters;

namespace ModelProcessor.FeatureFilters
{
    public interface IObjectWithConditionDM
    {
        AbsFilterNodeDM Condition { get; set; }
    }
}
