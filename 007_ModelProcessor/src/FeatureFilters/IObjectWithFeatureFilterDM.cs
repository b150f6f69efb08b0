/*
 * Marks a data model that holds a readable and writable feature filter node.
 */
using ModelProcessor.Filters;

namespace ModelProcessor.FeatureFilters;

public interface IObjectWithFeatureFilterDM
{
    AbsFilterNodeDM FeatureFilter { get; set; }
}
