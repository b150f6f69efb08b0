/*
 * Maps the base converter's boolean "list is not empty" result onto Visible or Collapsed.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ModelProcessorControls.Converters {
	[ValueConversion(typeof(ICollection), typeof(Visibility))]
	public class ListIsNotEmptyVisibilityConverter : ListIsNotEmptyConverter
	{
		/// <summary>
		/// A true result from the base gives Visible. Anything else gives Collapsed, not Hidden, so
		/// the element also gives up its layout space.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if ((bool)base.Convert(value, targetType, parameter, culture)) {
				return Visibility.Visible;
			}
			return Visibility.Collapsed;
		}
			
		/// <summary>
		/// Only the first bound value counts, and any others are ignored. An empty array gives
		/// Collapsed.
		/// </summary>
		public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values.Length == 0) {
				return Visibility.Collapsed;
			}
			return Convert(values[0], targetType, parameter, culture);
		}
	}
}
