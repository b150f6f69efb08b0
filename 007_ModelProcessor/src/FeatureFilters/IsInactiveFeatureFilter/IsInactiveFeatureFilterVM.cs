/*
 * Wraps the inactive-feature filter data model for the UI; AbsFilterVM receives the model, and the
 * attribute assigns EmptyUi as settings view.
 */
using ModelProcessor.Filters;
using ModelProcessor.UI;

namespace ModelProcessor.FeatureFilters.IsInactiveFeatureFilter;

/// <summary>
/// VIEW MODEL PÁRA NEAKTIVNÍ FEATURE (IsInactiveFeatureFilterDM)
/// </summary>
[FeatureFilterSettingsView(typeof(EmptyUi<IsInactiveFeatureFilterVM>))]
public sealed class IsInactiveFeatureFilterVM : AbsFilterVM
{
    public IsInactiveFeatureFilterVM(IsInactiveFeatureFilterDM dataModel) : base(dataModel)
    {
    }
}
