/*
 * The same two UI factory methods as IFeatureFilterManager, declared as a distinct interface so
 * the two are implemented separately.
 */
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.FeatureFilters.SmallestDimensionFeatureFilter;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.Managers;

public interface IFilterManager : IBaseFilterManager
{
    FrameworkElement CreateSettingsInterface(AbsFilterVM viewModel);
    FrameworkElement CreateComplexFilterInterface(AbsComplexFilterVM viewModel);
}
