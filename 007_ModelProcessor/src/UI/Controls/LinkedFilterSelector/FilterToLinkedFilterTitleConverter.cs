/*
 * Produces the display title for a filter selector entry. No filter and an anonymous filter get
 * translated text, a filter or subfolder in the tree gets its file name, and a linked filter gets
 * a shortened path. The multi-value form passes its second value through the same single-value
 * conversion.
 */
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Filters.EmptyFilter;
using ModelProcessor.Filters.LinkedFilter;
using ModelProcessor.Tasks;
using ModelProcessorControls.Translator;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ModelProcessor.UI.Controls.LinkedFilterSelector
{
    [ValueConversion(typeof(MPZFilterVM), typeof(string))]
    [ValueConversion(typeof(MPZFilterSubfolderVM), typeof(string))]
    public class FilterToLinkedFilterTitleConverter : IValueConverter, IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is MPZFilterVM filter)
            {
                if (filter.FilterRoot is EmptyFilterVM)
                {
                    return GTLangUtil.GetTranslation("ProjectScreen_AnonymousFilter_NoFilter_Title");
                }

                if (filter.FilterRoot.DataModel is AbsComplexFilterDM)
                {
                    // Same parent test as the icon converter: a filter with a parent lives in the
                    // folder tree and shows its file name.
                    if(filter.Parent != null)
                    {
                        return filter.FileName;
                    }
                    else
                    {
                        return GTLangUtil.GetTranslation("ProjectScreen_AnonymousFilter_AnonymousFilter_Button_Title");
                    }
                }

                if (filter.FilterRoot.DataModel is LinkedFilterDM linkedFilter)
                {
                    string linkedPath = linkedFilter.LinkedPath;
                    // Example with '\\' as separator: "Root\Sub\Name" has its first separator at
                    // index 4, which is below 12, so the title becomes "Sub\Name". A path with no
                    // separator, or whose first separator is its last character, is returned
                    // whole.
                    int firstSeparatorIndex = linkedPath.IndexOf(Path.DirectorySeparatorChar);
                    if (firstSeparatorIndex >= 0 && firstSeparatorIndex < linkedPath.Length - 1)
                    {
                        // Remove the first parent name
                        return linkedPath[(firstSeparatorIndex + 1)..];
                    }

                    return linkedPath;
                }

            }
            else if (value is MPZFilterSubfolderVM filterSubfolder)
            {
                return filterSubfolder.FileName;
            }

            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        object? IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values[1] is converted, and the other values do not reach the result. Fewer
            // than two values makes the indexing throw.
            return Convert(values[1], targetType, parameter, culture);
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
