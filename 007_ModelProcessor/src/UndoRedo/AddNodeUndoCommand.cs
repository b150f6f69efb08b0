using ModelProcessor.Tasks;
using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Undo/Redo action to a tree when it's about to add a tree node.
    /// </summary>
    public class AddNodeUndoCommand : TreeUndoRedoCommand<TreeViewItemVM>
    {
        public AddNodeUndoCommand(TreeViewItemVM node, Action redo, string desc = "Item added"):
            base(node, redo, desc)
        {
        }

        public override void Undo()
        {
            if (Node == null) return;
            if (Parent != null)
            {
                // Undoing an add removes the node from the captured parent and gives the selection
                // back to the parent.
                Parent.Children.Remove(Node);
                Parent.IsSelected = true;
            }
        }
    }
}
