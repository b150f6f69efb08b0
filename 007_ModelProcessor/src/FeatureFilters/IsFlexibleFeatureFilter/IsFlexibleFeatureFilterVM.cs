/*
 * Wraps the flexible-feature filter data model for the UI by handing it to AbsFilterVM; the
 * attribute assigns EmptyUi as its settings view.
 */
using ModelProcessor.Filters;
using ModelProcessor.UI;

namespace ModelProcessor.FeatureFilters.IsFlexibleFeatureFilter;

/// <summary>
/// VIEW MODEL PÁRA "FLEXIBLE FEATURE" (IsFlexibleFeatureFilterDM)
/// </summary>
[FeatureFilterSettingsView(typeof(EmptyUi<IsFlexibleFeatureFilterVM>))]
public sealed class IsFlexibleFeatureFilterVM : AbsFilterVM
{
    public IsFlexibleFeatureFilterVM(IsFlexibleFeatureFilterDM dataModel) : base(dataModel)
    {
    }
}
