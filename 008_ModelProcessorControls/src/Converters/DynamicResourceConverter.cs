using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ModelProcessorControls.Converters;

/// <summary>
/// Gives the application resource whose key is the value; subclasses pick a key for their value
/// and pass it to this Convert. A key that is not found gives UnsetValue, so the binding falls back.
/// </summary>
[ValueConversion(typeof(object), typeof(object))]
public class DynamicResourceConverter : IValueConverter
{
	public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value == null)
		{
			return DependencyProperty.UnsetValue;
		}

		return Application.Current?.TryFindResource(value) ?? DependencyProperty.UnsetValue;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException("Only One-Way conversions are supported for DynamicResourceConverter");
	}
}
