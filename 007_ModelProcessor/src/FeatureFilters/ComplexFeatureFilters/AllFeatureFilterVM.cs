/*
 * Complex feature filter view model over an AllFeatureFilterDM, shown in ComplexFilterView.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Filters;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Filters.ComplexFilters;

namespace ModelProcessor.FeatureFilters.ComplexFeatureFilters
{
    [ComplexFeatureFilterSettingsView(typeof(ComplexFilterView))]
    public sealed class AllFeatureFilterVM : AbsComplexFilterVM
    {
        public AllFeatureFilterVM(AllFeatureFilterDM filter)
            : base(filter)
        { }

        /// <summary>
        /// Each read fetches the shared instance from FeatureFilterManager.GetInstance instead of
        /// storing it in a field.
        /// </summary>
        public override IBaseFilterManager Manager { get => FeatureFilterManager.GetInstance(); }
    }
}
