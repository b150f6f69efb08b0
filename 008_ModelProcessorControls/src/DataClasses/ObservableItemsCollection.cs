using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ModelProcessorControls.DataClasses
{
    /// <summary>
    /// An observable collection that also reports property changes of the items it holds, through
    /// <see cref="CollectionItemChanged"/>; the sender is the changed item.
    /// </summary>
    public class ObservableItemsCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        public event EventHandler<PropertyChangedEventArgs>? CollectionItemChanged;

        /// <summary>
        /// Adds the items one by one, so each raises its own CollectionChanged.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Subscribe(item);
        }

        protected override void RemoveItem(int index)
        {
            Unsubscribe(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            Unsubscribe(this[index]);
            base.SetItem(index, item);
            Subscribe(item);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                Unsubscribe(item);
            }
            base.ClearItems();
        }

        private void Subscribe(T item)
        {
            if (item != null)
            {
                item.PropertyChanged += OnItemPropertyChanged;
            }
        }

        private void Unsubscribe(T item)
        {
            if (item != null)
            {
                item.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        private void OnItemPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            CollectionItemChanged?.Invoke(sender, e);
        }
    }
}
