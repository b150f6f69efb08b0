/*
 * Adds a RegexValue to a collection unless an element with the same IsRegex flag and a
 * case-insensitively equal Value is already there.
 */
using System.Collections.ObjectModel;
using System;
using System.Linq;

namespace ModelProcessorControls.DataClasses
{
    public static class ModelBaseHelper
    {
        public static void AddUniqueIgnoringCase(this ObservableCollection<RegexValue> collection,
            RegexValue element)
        {
            // So "ABC" blocks adding "abc", but a regex "abc" is still added.
            if (collection.Any(rv => rv.IsRegex == element.IsRegex && 
            rv.Value.Equals(element.Value, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            collection.Add(element);
        }
    }
}
