/*
 * Wraps the unregenerated-feature filter data model for the UI by passing it to AbsFilterVM; the
 * attribute assigns EmptyUi as its settings view.
 */
using ModelProcessor.Filters;
using ModelProcessor.UI;

namespace ModelProcessor.FeatureFilters.IsUnregeneratedFeatureFilter;

/// <summary>
/// VIEW MODEL PÁRA NEPREGENEROVANÉ FEATURE (IsUnregeneratedFeatureFilterDM)
/// </summary>
[FeatureFilterSettingsView(typeof(EmptyUi<IsUnregeneratedFeatureFilterVM>))]
public sealed class IsUnregeneratedFeatureFilterVM : AbsFilterVM
{
    public IsUnregeneratedFeatureFilterVM(IsUnregeneratedFeatureFilterDM dataModel) : base(dataModel)
    {
    }
}
