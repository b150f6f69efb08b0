/*
 * Maps a VersionChannel to a WPF Visibility for one-way bindings. Nightly and Beta show the bound
 * element, while Release hides it but keeps its layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ModelProcessor.CommonSource;

namespace ModelProcessor.ViewModels;

[ValueConversion(typeof(VersionChannel), typeof(Visibility))]
public class CurrentChannelIsDeveloperChannelConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
  {
    // The unboxing cast fails on null or non-VersionChannel input, and undefined channel values
    // throw.
    return (VersionChannel) value switch
    {
      VersionChannel.Nightly => Visibility.Visible,
      VersionChannel.Beta => Visibility.Visible,
      VersionChannel.Release => Visibility.Hidden,
      _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    };
  }

  public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
  {
    throw new NotSupportedException();
  }
}
