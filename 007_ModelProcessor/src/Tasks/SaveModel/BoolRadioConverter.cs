/*
 * Maps a bool to a radio button's checked state, negated when Inverse is set.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ModelProcessor.Tasks.SaveModel;

[ValueConversion(typeof(bool), typeof(bool))]
public class BoolRadioConverter : IValueConverter
{
  public bool Inverse { get; set; }

  public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
  {
    var boolValue = (bool)value!;
    return Inverse ? !boolValue : boolValue;
  }

  public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
  {
    // Unchecked input returns null, and checked input returns !Inverse, so a checked Inverse
    // button writes false.
    if (!((bool)value!)) return null;
    return !Inverse;
  }
}
