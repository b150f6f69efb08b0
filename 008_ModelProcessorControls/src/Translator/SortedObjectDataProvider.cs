/*
 * Reorders array query results by their translated text before the base provider publishes them;
 * results that are not arrays pass through unchanged.
 */
using System.Windows.Data;
using System.Linq;
using System.Windows.Threading;
using System;
using System.Globalization;

namespace ModelProcessorControls.Translator
{
    public class SortedObjectDataProvider : ObjectDataProvider
    {
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }

        protected override void OnQueryFinished(object newData, Exception error, DispatcherOperationCallback completionWork, object callbackArguments)
        {
            if (newData is Array data)
            {
                // The sort key is the translation of each item's text, or of the Converter's
                // output for it; missing keys sort by the "No translation found" message.
                newData = data.Cast<object>().OrderBy(
                    o => Converter == null
                        ? GTLangUtil.GetTranslation($"{o}")
                        : GTLangUtil.GetTranslation($"{Converter.Convert(o, typeof(string), ConverterParameter, CultureInfo.CurrentUICulture)}")).ToArray();
            }

            base.OnQueryFinished(newData, error, completionWork, callbackArguments);
        }
    }
}
