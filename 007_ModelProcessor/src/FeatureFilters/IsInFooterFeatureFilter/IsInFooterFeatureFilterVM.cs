/*
 * View model for the footer filter that only passes its data model to AbsFilterVM.
 */
using ModelProcessor.Filters;
using ModelProcessor.UI;

namespace ModelProcessor.FeatureFilters.IsInFooterFeatureFilter;

/// <summary>
/// The settings view is EmptyUi over this view model.
/// </summary>
[FeatureFilterSettingsView(typeof(EmptyUi<IsInFooterFeatureFilterVM>))]
public sealed class IsInFooterFeatureFilterVM : AbsFilterVM
{
    public IsInFooterFeatureFilterVM(IsInFooterFeatureFilterDM dataModel) : base(dataModel)
    {
    }
}
