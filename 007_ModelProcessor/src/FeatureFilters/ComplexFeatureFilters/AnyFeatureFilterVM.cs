/*
 * Complex feature filter view model over an AnyFeatureFilterDM, shown in ComplexFilterView.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Filters;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Filters.ComplexFilters;

namespace ModelProcessor.FeatureFilters.ComplexFeatureFilters
{
    [ComplexFeatureFilterSettingsView(typeof(ComplexFilterView))]
    public sealed class AnyFeatureFilterVM : AbsComplexFilterVM
    {
        public AnyFeatureFilterVM(AnyFeatureFilterDM filter)
            : base(filter)
        { }

        /// <summary>
        /// Each read fetches the shared instance from FeatureFilterManager.GetInstance instead of
        /// storing it in a field.
        /// </summary>
        public override IBaseFilterManager Manager { get => FeatureFilterManager.GetInstance(); }
    }
}
