/*
 * Converts between text and double for edit fields. Convert reads a string that uses either a
 * comma or a dot as its decimal separator, and ConvertBack writes a double with a dot and two
 * decimals.
 */
using System.Globalization;
using System.Windows.Data;

namespace ModelProcessor.Tasks.AddViewTask
{
    [ValueConversion(typeof(double), typeof(string))]
    public sealed class StringToDoubleConverter : IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: 3.456 becomes 3.46; any value that is not a double gives UnsetValue.
            if (value is double d)
            {
                // Zielformat: mit Punkt, 2 Nachkommastellen
                return d.ToString("F2", CultureInfo.InvariantCulture);
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string s)
            {
                // Wir wollen, dass Komma und Punkt akzeptiert werden:
                s = s.Replace(',', '.'); 
                
                // Example: 3,5 becomes 3.5 before parsing; text that still fails to parse, or a
                // value that is not a string, gives UnsetValue.
                if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    return result;
                }
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
