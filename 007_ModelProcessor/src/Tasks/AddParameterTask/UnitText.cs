/*
 * Turns Unit enum values into display text for the units dropdown. A member of Unit may carry a
 * UnitText attribute with fixed text; otherwise the text comes from the translator, looked up by a
 * key built from the member name. UnitDescriptionConverter applies this in one direction for WPF
 * bindings.
 */
using ModelProcessorControls.Translator;
using System;
using System.Windows.Data;

namespace ModelProcessor.Tasks.AddParameterTask
{
    /// <summary>
    /// Allowed only on fields, and read from Unit members by ToDropdownString, which returns the
    /// stored text unchanged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    class UnitText : Attribute
    {
        private readonly string _text;

        public string Text
        { get { return _text; } }

        public UnitText(string text)
        {
            this._text = text;
        }
    }

    [ValueConversion(typeof(Unit), typeof(string))]
    public class UnitDescriptionConverter : IValueConverter
    {
        private string GetEnumDescription(Unit? instance)
        {
            if (!instance.HasValue)
            {
                return string.Empty;
            }
            return instance.Value.ToDropdownString();
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter,
                          System.Globalization.CultureInfo culture)
        {
            if (value is Unit instance)
            {
                return GetEnumDescription(instance);
            }

            // Values that are not a Unit give UnsetValue, so the binding falls back to its
            // fallback value.
            return System.Windows.DependencyProperty.UnsetValue;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter,
                          System.Globalization.CultureInfo culture)
        {
            // Converting back always yields an empty string; the text is never parsed into a Unit.
            return string.Empty;
        }
    }

    public static class UnitExtensions
    {
        public static string ToDropdownString(this Unit u)
        {
            // Looks up the enum member's field by name so that its attributes can be read.
            var fi = u.GetType().GetField(u.ToString());

            object[] attributes = fi.GetCustomAttributes(typeof(UnitText),
                false);

            // Example: a member X with no UnitText gives the translation for the key Unit_X.
            if (attributes.Length == 0)
            {
                return GTLangUtil.GetTranslation($"Unit_{u.ToString()}");
            }

            return (attributes[0] as UnitText)?.Text ?? u.ToString();
        }
    }
}
