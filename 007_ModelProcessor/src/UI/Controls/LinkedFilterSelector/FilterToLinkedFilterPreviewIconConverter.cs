/*
 * Chooses a preview image for an entry in the linked filter selector: a subfolder, a disabled
 * filter, a named or anonymous complex filter, or a linked filter. Images are looked up by key in
 * the application resources. Anything not matched yields UnsetValue, so the binding falls back to
 * its own default.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Filters.EmptyFilter;
using ModelProcessor.Filters.LinkedFilter;
using ModelProcessor.Tasks;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModelProcessor.UI.Controls.LinkedFilterSelector
{
    [ValueConversion(typeof(MPZFilterVM), typeof(Image))]
    [ValueConversion(typeof(MPZFilterSubfolderVM), typeof(Image))]
    public class FilterToLinkedFilterPreviewIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is MPZFilterVM filter)
            {
                // An empty filter root is shown as disabled before its data model is examined.
                if (filter.FilterRoot is EmptyFilterVM)
                {
                    return System.Windows.Application.Current.FindResource("DisabledFilterImg") ?? DependencyProperty.UnsetValue;
                }

                if (filter.FilterRoot.DataModel is AbsComplexFilterDM complexFilter)
                {
                    // A complex filter without child conditions is shown as disabled, the same as
                    // no filter.
                    if (!complexFilter.HasChildren)
                    {
                        return System.Windows.Application.Current.FindResource("DisabledFilterImg") ?? DependencyProperty.UnsetValue;
                    }

                    // A filter with a parent sits in the filter folder tree and gets the ordinary
                    // icon. One without a parent gets the anonymous icon.
                    if (filter.Parent != null) 
                    { 
                        return System.Windows.Application.Current.FindResource("FilterImg") ?? DependencyProperty.UnsetValue;
                    }
                    else
                    {
                        return System.Windows.Application.Current.FindResource("AnonymousFilterImg") ?? DependencyProperty.UnsetValue;
                    }
                    
                }

                if (filter.FilterRoot.DataModel is LinkedFilterDM)
                {
                    return System.Windows.Application.Current.FindResource("LinkedFilterImg") ?? DependencyProperty.UnsetValue;
                }
            }
            else if (value is MPZFilterSubfolderVM filterSubfolder)
            {
                return System.Windows.Application.Current.FindResource("FilterSubfolderImg") ?? DependencyProperty.UnsetValue;
            }

            // Reached for other input types and for a filter whose data model is neither complex
            // nor linked.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
