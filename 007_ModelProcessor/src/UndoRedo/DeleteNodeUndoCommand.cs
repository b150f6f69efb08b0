using ModelProcessor.Tasks;
using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Undo/Redo action to a tree when it's about to delete a tree node.
    /// </summary>
    public class DeleteNodeUndoCommand : TreeUndoRedoCommand<TreeViewItemVM>
    {
        public DeleteNodeUndoCommand(TreeViewItemVM node, Action redo, string desc = "Item removed"):
            base(node, redo, desc)
        {
        }

        public override void Undo()
        {
            // A null node makes undo a no-op; without a parent the node is only reselected.
            if (Node == null) return;
            if (Parent != null)
            {
                Parent.AddAndLinkChild(Node);
                // Moves selection from the parent to the restored node.
                Parent.IsSelected = false; 
            }

            Node.IsSelected = true;
        } 
    }
}
