/*
 * Extends the base filter manager with two factories that build WPF elements: one settings UI for
 * a filter view model and one for a complex filter view model.
 */
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.FeatureFilters.SmallestDimensionFeatureFilter;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.Managers;

public interface IFeatureFilterManager : IBaseFilterManager
{
    FrameworkElement CreateSettingsInterface(AbsFilterVM viewModel);
    FrameworkElement CreateComplexFilterInterface(AbsComplexFilterVM viewModel);
}
