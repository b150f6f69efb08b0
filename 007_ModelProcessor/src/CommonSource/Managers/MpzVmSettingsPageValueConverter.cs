/*
 * WPF converter that asks the MpzVmManager singleton to build the settings view for a
 * TreeViewItemVM; values of other types become null through the as-cast, and a null view yields
 * UnsetValue so the binding uses its fallback. It works one way only.
 */
using ModelProcessor.Tasks;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ModelProcessor.CommonSource.Managers;

[ValueConversion(typeof(TreeViewItemVM), typeof(FrameworkElement))]
internal class MpzVmSettingsPageValueConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return MpzVmManager.GetInstance().CreateSettingsUi(value as TreeViewItemVM) ?? DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException($"Cannot convert a View back to a View Model!");
    }
}
