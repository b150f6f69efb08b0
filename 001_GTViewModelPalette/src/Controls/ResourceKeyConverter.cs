using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GTViewModelPalette.Controls;

/// <summary>
/// Gives the application's text resource whose key is the value (the palette's title keys are
/// translation keys); a key without a resource is shown as it is.
/// </summary>
[ValueConversion(typeof(string), typeof(string))]
public class ResourceKeyConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is null ? null : Application.Current?.TryFindResource(value)?.ToString() ?? value.ToString();

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException("Only one-way conversions are supported for ResourceKeyConverter");
}
