using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace ModelProcessorControls.Converters;

/// <summary>
/// True for a collection with at least one item; null and anything that is not a collection give
/// false. The multi-value form looks at the first value only.
/// </summary>
[ValueConversion(typeof(ICollection), typeof(bool))]
public class ListIsNotEmptyConverter : IValueConverter, IMultiValueConverter
{
	public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value is ICollection collection && collection.Count > 0;
	}

	public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
	{
		if (values.Length == 0)
		{
			return false;
		}
		return Convert(values[0], targetType, parameter, culture);
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException("Only One-Way conversions are supported for ListIsNotEmptyConverter");
	}

	public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException("Only One-Way conversions are supported for ListIsNotEmptyConverter");
	}
}
