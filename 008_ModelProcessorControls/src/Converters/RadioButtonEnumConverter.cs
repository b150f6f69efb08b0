/*
 * Checks a radio button when its own value equals the bound current value. Checking it writes that
 * value back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ModelProcessorControls.Converters {
	public class RadioButtonEnumConverter : IMultiValueConverter
	{
		/// <summary>
		/// This field is state shared between the two methods. It holds values[1] from the most
		/// recent Convert call, which ConvertBack later returns.
		/// </summary>
		private object _oldValue;
		/// <summary>
		/// The method needs at least two values. For example, values (Mode.A, Mode.A) give true and
		/// values (Mode.A, Mode.B) give false.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			object obj = values[0];
			_oldValue = values[1];
			return Equals(obj, _oldValue);
		}
		/// <summary>
		/// Unchecking, or a call before any Convert has run, returns DoNothing, so both sources
		/// stay unchanged.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			if (_oldValue == null)
				return new [] { Binding.DoNothing, Binding.DoNothing };
			if (value is bool && (bool)value)
				return new [] { _oldValue, _oldValue };
			return new [] { Binding.DoNothing, Binding.DoNothing };
		}
	}
}
