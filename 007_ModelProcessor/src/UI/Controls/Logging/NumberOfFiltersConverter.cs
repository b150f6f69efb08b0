/*
 * Turns a set of bound values into the number of values that are true, as text, or into an empty
 * string when every value is true.
 */
namespace ModelProcessor.UI.Controls.Logging;

using System.Globalization;
using System.Windows.Data;

[ValueConversion(typeof(bool), typeof(string))]
public class NumberOfFiltersConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        bool hideAll = true;
        int numberOfFilters = 0;

        foreach (object obj in values)
        {
            // Anything but a boolean true, including false, null or other types, counts as not
            // hidden.
            if (obj is bool hide and true)
            {
                ++numberOfFilters;
            }
            else
            {
                hideAll = false;
            }
        }

        // Example: true, false, true gives "2"; true, true gives ""; an empty array also gives "".
        if (hideAll)
        {
            return "";
        }
        else
        {
            return $"{numberOfFilters}";
        }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
