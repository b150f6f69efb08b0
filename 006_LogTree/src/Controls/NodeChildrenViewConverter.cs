/*
 * Turns a bound child list and a show-disabled flag into a filtered ListCollectionView that hides
 * Node items whose Status is Deactivated unless the flag is true. Each conversion creates its own
 * monitor, which weakly subscribes to the list's collection changes and to each child Node's
 * Status changes. Whenever a tracked Status changes, the monitor refreshes the view so the filter
 * runs again. Collection events keep the set of subscribed nodes in step with the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace LogTree.Controls;

public sealed class NodeChildrenViewConverter : IMultiValueConverter
{
    public object Convert(object[] values, System.Type targetType, object parameter,
        CultureInfo culture)
    {
        // Null is returned whenever the inputs don't match, for example a first value that is not
        // an IList or a second value that is not a bool.
        if (values.Length < 2 || values[0] is not IList items || values[1] is not bool showDisabledNodes)
            return null;
            
        var view = new ListCollectionView(items);
        var monitor = new NodeStatusChangeMonitor(items, view, showDisabledNodes);
            
        // The filter delegate is the only reference to the monitor, so the monitor lives as long
        // as the view does.
        view.Filter = monitor.IsVisible;
        
        return view;
    }

    private sealed class NodeStatusChangeMonitor
    {
        private readonly IList _children;
        private readonly ListCollectionView _view;
        private readonly bool _showDisabledNodes;
        /// <summary>
        /// A node gets a Status handler only when it is first added to this set, so repeated adds
        /// never subscribe it twice.
        /// </summary>
        private readonly HashSet<Node> _trackedNodes = [];

        public NodeStatusChangeMonitor(IList children, ListCollectionView view, bool showDisabledNodes)
        {
            _children = children;
            _view = view;
            _showDisabledNodes = showDisabledNodes;

            foreach (var child in children)
            {
                TrackNode(child);
            }

            if (children is INotifyCollectionChanged notifyCollectionChanged)
            {
                // The weak event manager keeps the source list from holding the monitor and view
                // alive.
                CollectionChangedEventManager.AddHandler(notifyCollectionChanged, OnChildrenChanged);
            }
        }

        public bool IsVisible(object item)
        {
            // Items that are not Node objects always pass the filter.
            return _showDisabledNodes || item is not Node { Status: NodeStatus.Deactivated };
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Refresh re-applies the filter to every item, not only the sender.
            _view.Refresh();
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    TrackNodes(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    UntrackNodes(e.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    UntrackNodes(e.OldItems);
                    TrackNodes(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // A Reset supplies no old items, so every tracked node is unsubscribed and the
                    // current list is tracked again from scratch.
                    foreach (var trackedNode in _trackedNodes)
                    {
                        PropertyChangedEventManager.RemoveHandler(trackedNode, OnNodePropertyChanged,
                            nameof(Node.Status));
                    }

                    _trackedNodes.Clear();
                    foreach (var child in _children)
                    {
                        TrackNode(child);
                    }

                    break;
            }
        }

        private void TrackNodes(IList items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                TrackNode(item);
            }
        }

        private void UntrackNodes(IList items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                // Remove returning false skips nodes that were never subscribed.
                if (item is Node node && _trackedNodes.Remove(node))
                {
                    PropertyChangedEventManager.RemoveHandler(node, OnNodePropertyChanged, nameof(Node.Status));
                }
            }
        }

        private void TrackNode(object item)
        {
            if (item is Node node && _trackedNodes.Add(node))
            {
                PropertyChangedEventManager.AddHandler(node, OnNodePropertyChanged, nameof(Node.Status));
            }
        }
    }

    public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter,
        CultureInfo culture)
    {
        // The converter only works one way, from source to view.
        throw new System.NotSupportedException();
    }
}
