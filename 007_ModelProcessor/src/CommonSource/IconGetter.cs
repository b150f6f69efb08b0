/*
 * One-way WPF converter that turns an enum value or a string into a Control from the application
 * resources. It returns DependencyProperty.UnsetValue when no matching Control resource exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModelProcessor.CommonSource
{
    [ValueConversion(typeof(string), typeof(Control))]
    public class IconGetter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Enum)
            {
                // The enum key is type name, member name, then Img, so CreoModelKind.Part gives
                // CreoModelKindPartImg.
                value = value.GetType().Name + value.ToString() + "Img";
            }
            if (value is string imageResource)
            {
                if (Application.Current.Resources.Contains(imageResource))
                {
                    // A resource that exists but is not a Control also gives UnsetValue.
                    return Application.Current.Resources[imageResource] as Control ?? DependencyProperty.UnsetValue;
                }
                else
                {
                    return DependencyProperty.UnsetValue;
                }
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way conversion is supported.
            throw new NotSupportedException();
        }
    }
}
