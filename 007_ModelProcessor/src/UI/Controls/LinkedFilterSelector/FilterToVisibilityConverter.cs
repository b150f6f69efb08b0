/*
 * Decides whether filter-specific parts of the selector are shown. A filter whose root is complex
 * or linked gives Visible. An empty filter, any other data model, and anything that is not a
 * filter view model (including subfolders and null) give Collapsed.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Filters.EmptyFilter;
using ModelProcessor.Filters.LinkedFilter;
using ModelProcessor.Tasks;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModelProcessor.UI.Controls.LinkedFilterSelector
{
    [ValueConversion(typeof(MPZFilterVM), typeof(Visibility))]
    public class FilterToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is MPZFilterVM filter)
            {
                // The empty check comes first, so an empty root is collapsed whatever its data
                // model.
                if (filter.FilterRoot is EmptyFilterVM)
                {
                    return Visibility.Collapsed;
                }

                if (filter.FilterRoot.DataModel is AbsComplexFilterDM)
                {
                    return Visibility.Visible;
                }

                if (filter.FilterRoot.DataModel is LinkedFilterDM)
                {
                    return Visibility.Visible;
                }
            }
            
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
