/*
 * One-way WPF converter that turns a file format view model into a heading made of its upper-cased
 * extension followed by the translated options title.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    [ValueConversion(typeof(AbsFileFormatVM), typeof(String))]
    public class FileFormatToOptionsTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AbsFileFormatVM asAVM)
            {
                // ToUpper here uses the current culture; "csv" becomes "CSV " followed by the
                // translated text.
                return asAVM.Extension.ToUpper() + " " + ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Tasks_ReportDefinitionTask_FormatSpecificOptions_Title");
            }
            // Any other input returns UnsetValue, which WPF bindings treat as no value and replace
            // with the fallback.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The heading cannot be turned back into a format, so only one-way bindings work.
            throw new NotSupportedException();
        }
    }
}
