/*
 * Extension that adds a RegexValue to a collection unless an equivalent one is already present.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.CommonSource;

public static class ModelBaseHelper
{
    public static void AddUniqueIgnoringCase(this ObservableCollection<RegexValue> collection, RegexValue element)
    { 
        // A non-regex "Abc" is skipped if a non-regex "abc" exists, but it is added if the
        // existing "abc" is a regex.
        if (collection.Any(rv => rv.IsRegex == element.IsRegex && rv.Value.Equals(element.Value, 
                StringComparison.CurrentCultureIgnoreCase)))
        {
            return;
        }
        
        collection.Add(element);
    }
}
