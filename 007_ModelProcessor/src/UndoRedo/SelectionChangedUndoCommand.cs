using ModelProcessor.Tasks;
using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Undo/Redo action to a tree when it's only been a selction changed in the tree.
    /// </summary>
    public class SelectionChangedUndoCommand : TreeUndoRedoCommand<TreeViewItemVM>
    {
        // There will be no selection of the tree if the tree is empty to begin with.
        private readonly TreeViewItemVM _previousNode;
        
        public SelectionChangedUndoCommand(
            TreeViewItemVM previousNode,
            TreeViewItemVM newNode, 
            Action redo, 
            string desc = "Item Selected") : 
            base(newNode, redo, desc)
        {
            // The previous node may be null, for example when the tree had no selection before.
            _previousNode = previousNode;
        }

        /// <summary>
        /// Undo.
        /// </summary>
        public override void Undo()
        {
            // Clears the new selection before restoring the old one, so only one node ends up
            // selected.
            if (Node != null)
            {
                Node.IsSelected = false;
            }

            if (_previousNode != null)
            {
                _previousNode.IsSelected = true;
            }
        }

        public override void Redo()
        {
            // Mirrors Undo: the old node is deselected first, then the new one selected, and the
            // stored redo action is not called.
            if (_previousNode != null)
            {
                _previousNode.IsSelected = false;
            }

            if (Node != null)
            {
                Node.IsSelected = true;
            }
        }
    }
}
