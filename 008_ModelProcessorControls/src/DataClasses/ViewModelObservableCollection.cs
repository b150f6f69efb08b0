using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ModelProcessorControls.DataClasses
{
    /// <summary>
    /// A list of view models kept in step with the list of data models they wrap. Adding, removing,
    /// replacing or moving a view model does the same to the data model list at the same index.
    /// When synchronized, changes made directly to an observable data model list are mirrored into
    /// this list as well.
    /// </summary>
    /// <typeparam name="TVM">The view model type.</typeparam>
    /// <typeparam name="TDM">The data model type.</typeparam>
    public class ViewModelObservableCollection<TVM, TDM> : ObservableCollection<TVM>
    {
        private readonly IList<TDM> _dataModels;
        private readonly Func<TDM, TVM> _createViewModel;
        private readonly Func<TVM, TDM> _getDataModel;
        private readonly Action<TVM>? _onAdded;
        private readonly Action<TVM>? _onRemoved;

        /// <summary>
        /// Set while a change is passed from one list to the other, so it does not come back.
        /// </summary>
        private bool _isSynchronizing;

        /// <param name="dataModels">The data model list; one view model is created for each entry.</param>
        /// <param name="createViewModel">Creates the view model of a data model.</param>
        /// <param name="getDataModel">Gets the data model of a view model.</param>
        /// <param name="onAdded">Called for each view model that enters this list, or null.</param>
        /// <param name="onRemoved">Called for each view model that leaves this list, or null.</param>
        /// <param name="synchronized">Observe an observable data model list and mirror its changes.</param>
        public ViewModelObservableCollection(IList<TDM> dataModels, Func<TDM, TVM> createViewModel,
            Func<TVM, TDM> getDataModel, Action<TVM>? onAdded = null, Action<TVM>? onRemoved = null,
            bool synchronized = false)
        {
            _dataModels = dataModels;
            _createViewModel = createViewModel;
            _getDataModel = getDataModel;
            _onAdded = onAdded;
            _onRemoved = onRemoved;

            _isSynchronizing = true;
            foreach (TDM dataModel in dataModels)
            {
                Add(createViewModel(dataModel));
            }
            _isSynchronizing = false;

            if (synchronized && dataModels is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += OnDataModelsChanged;
            }
        }

        protected override void InsertItem(int index, TVM item)
        {
            base.InsertItem(index, item);
            _onAdded?.Invoke(item);
            if (!_isSynchronizing)
            {
                Synchronize(() => _dataModels.Insert(index, _getDataModel(item)));
            }
        }

        protected override void RemoveItem(int index)
        {
            TVM item = this[index];
            base.RemoveItem(index);
            _onRemoved?.Invoke(item);
            if (!_isSynchronizing)
            {
                Synchronize(() => _dataModels.RemoveAt(index));
            }
        }

        protected override void SetItem(int index, TVM item)
        {
            TVM oldItem = this[index];
            base.SetItem(index, item);
            _onRemoved?.Invoke(oldItem);
            _onAdded?.Invoke(item);
            if (!_isSynchronizing)
            {
                Synchronize(() => _dataModels[index] = _getDataModel(item));
            }
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            base.MoveItem(oldIndex, newIndex);
            if (!_isSynchronizing)
            {
                Synchronize(() =>
                {
                    TDM dataModel = _dataModels[oldIndex];
                    _dataModels.RemoveAt(oldIndex);
                    _dataModels.Insert(newIndex, dataModel);
                });
            }
        }

        protected override void ClearItems()
        {
            List<TVM> oldItems = new(this);
            base.ClearItems();
            foreach (TVM item in oldItems)
            {
                _onRemoved?.Invoke(item);
            }
            if (!_isSynchronizing)
            {
                Synchronize(() => _dataModels.Clear());
            }
        }

        private void Synchronize(Action change)
        {
            _isSynchronizing = true;
            try
            {
                change();
            }
            finally
            {
                _isSynchronizing = false;
            }
        }

        /// <summary>
        /// Mirrors a change made directly to the data model list.
        /// </summary>
        private void OnDataModelsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (_isSynchronizing)
            {
                return;
            }

            Synchronize(() =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        for (int i = 0; i < e.NewItems.Count; i++)
                        {
                            Insert(e.NewStartingIndex + i, _createViewModel((TDM)e.NewItems[i]));
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        for (int i = 0; i < e.OldItems.Count; i++)
                        {
                            RemoveAt(e.OldStartingIndex);
                        }
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        for (int i = 0; i < e.NewItems.Count; i++)
                        {
                            this[e.NewStartingIndex + i] = _createViewModel((TDM)e.NewItems[i]);
                        }
                        break;
                    case NotifyCollectionChangedAction.Move:
                        Move(e.OldStartingIndex, e.NewStartingIndex);
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        Clear();
                        foreach (TDM dataModel in _dataModels)
                        {
                            Add(_createViewModel(dataModel));
                        }
                        break;
                }
            });
        }
    }
}
