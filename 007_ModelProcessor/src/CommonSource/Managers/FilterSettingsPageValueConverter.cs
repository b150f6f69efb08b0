using ModelProcessor.Filters;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ModelProcessor.CommonSource.Managers;

/// <summary>
/// The settings view of a node of a filter tree: CreateComplexFilterInterface for a complex filter,
/// CreateSettingsInterface for any other filter, from the filter manager or else the feature filter
/// manager. Returns DependencyProperty.UnsetValue when neither maps the node.
/// </summary>
[ValueConversion(typeof(AbsFilterNodeVM), typeof(FrameworkElement))]
internal class FilterSettingsPageValueConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        FrameworkElement? view = value switch
        {
            AbsComplexFilterVM complexFilter => FilterManager.GetInstance().CreateComplexFilterInterface(complexFilter)
                                                ?? FeatureFilterManager.GetInstance().CreateComplexFilterInterface(complexFilter),
            AbsFilterVM filter => FilterManager.GetInstance().CreateSettingsInterface(filter)
                                  ?? FeatureFilterManager.GetInstance().CreateSettingsInterface(filter),
            _ => null
        };
        return view ?? DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only one-way bindings are supported, because a built view cannot be turned back into its
        // filter.
        throw new NotSupportedException("Cannot convert a View back to a View Model!");
    }
}
