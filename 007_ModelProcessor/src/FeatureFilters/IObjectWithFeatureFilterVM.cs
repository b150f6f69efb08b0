/*
 * A settable feature filter view model plus a getter for the owning data model.
 */
using ModelProcessor.Filters;

namespace ModelProcessor.FeatureFilters;

public interface IObjectWithFeatureFilterVM
{
    AbsFilterNodeVM FeatureFilter { get; set; }
    IObjectWithFeatureFilterDM FeatureFilterObjectDataModel { get; }
}
