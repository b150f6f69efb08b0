using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ModelProcessor.CommonSource.ObservableCollectionExtensions
{
    public static class ObservableCollectionExtension
    {
        /// <summary>
        /// Adds the items at the end, one by one, so every addition raises its own change event.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
