/*
 * Converts between a linked filter's stored path and an MPZFilterVM for WPF bindings, passing
 * through values already of the target kind and returning DependencyProperty.UnsetValue for
 * anything else.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;

namespace ModelProcessor.Filters.LinkedFilter;

[ValueConversion(typeof(string), typeof(MPZFilterVM))]
[ValueConversion(typeof(MPZFilterVM), typeof(MPZFilterVM))]
public class FilterPathToLinkedFilterConverter : IValueConverter
{
   #region IValueConverter Members
   public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
   {
      // A non-empty path becomes a wrapper named by its file part, so C:\f\a.mpz gives the name
      // a.mpz, while the full path is kept in LinkedPath.
      if (value is string path && path.Length > 0)
      {
         // Create an MPZ filter containing our 'dummy' filter. The underlying filter tree does not actually get used.
         // We never write this MPZFilter to disk
         return new MPZFilterVM(new MPZFilterDM(Path.GetFileName(path), new LinkedFilterDM { LinkedPath = path }));
      }

      if (value is MPZFilterVM filter)
      {
         return filter;
      }

      return DependencyProperty.UnsetValue;
   }

   public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
   {
      // A wrapper whose root is not a LinkedFilterVM yields no path and falls through to
      // UnsetValue.
      if (value is MPZFilterVM filter && filter.FilterRoot is LinkedFilterVM linked)
      {
         return linked.LinkedPath;
      }

      if (value is string str)
      {
         return str;
      }

      return DependencyProperty.UnsetValue;
   }
   #endregion
}
