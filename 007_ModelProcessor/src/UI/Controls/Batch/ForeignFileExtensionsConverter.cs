/*
 * One-way converter showing an ImportFileTypes value as its extensions joined by slashes; any
 * other value returns UnsetValue, so the binding falls back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ModelProcessor.CommonSource;

namespace ModelProcessor.UI.Controls.Batch;

[ValueConversion(typeof(ImportFileTypes), typeof(string))]
public class ForeignFileExtensionsConverter : IValueConverter
{
	public object Convert(
		object value,
		Type targetType,
		object parameter,
		CultureInfo culture)
	{
		if (value is ImportFileTypes fileType) {
			return String.Join("/", fileType.GetExtension());
		}

		return DependencyProperty.UnsetValue;
	}

	public object ConvertBack(
		object value,
		Type targetType,
		object parameter,
		CultureInfo culture)
	{
		// Display only: a two-way binding that writes back through this converter throws.
		throw new NotSupportedException();
	}
}
