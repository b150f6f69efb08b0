using System;
using ModelProcessor.Tasks;

namespace ModelProcessor.UI.Controls.ProjectTree
{
    /// <summary>
    /// The node selected in a <see cref="ProjectTree"/>; null when the selection was cleared.
    /// </summary>
    public class TreeViewItemSelectionChangedEventArgs : EventArgs
    {
        public TreeViewItemSelectionChangedEventArgs(TreeViewItemVM? selectedItem)
        {
            SelectedItem = selectedItem;
        }

        public TreeViewItemVM? SelectedItem { get; }
    }
}
