/*
 * Wraps the suppressed-feature filter data model for the UI; AbsFilterVM receives the model, and
 * EmptyUi is named as its settings view.
 */
using ModelProcessor.Filters;
using ModelProcessor.UI;

namespace ModelProcessor.FeatureFilters.IsSuppressedFeatureFilter;

/// <summary>
/// VIEW MODEL PÁRA SKRYTÝ FEATURE (IsSuppressedFeatureFilterDM)
/// </summary>
[FeatureFilterSettingsView(typeof(EmptyUi<IsSuppressedFeatureFilterVM>))]
public sealed class IsSuppressedFeatureFilterVM : AbsFilterVM
{
    public IsSuppressedFeatureFilterVM(IsSuppressedFeatureFilterDM dataModel) : base(dataModel)
    {
    }
}
