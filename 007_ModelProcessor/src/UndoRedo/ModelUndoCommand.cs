using System;
using ModelProcessor.CommonSource;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Same shape as the tree command, but the parent is passed in explicitly rather than read from
    /// the node.
    /// </summary>
    public class ModelUndoCommand<T> : IUndoCommand, IUndoRedoEntry where T : ModelBase
    {
        /// <summary>
        /// Some impl of undo/redo.
        /// </summary>
        public UndoType UndoRedoType { get; set; } = UndoType.MODEL_UNDO_COMMAND;

        public string PropertyName { get; } = string.Empty;

        /// <summary>
        /// A tree node needed for send a relevant types for actions.
        /// An action is also needed for redo and an undo is optional.
        /// </summary>
        public ModelUndoCommand(T node, T? parent, Action redo, string desc, Action? undo = null)
        {
            // Redo and description are required; node, parent and undo may be null.
            ArgumentNullException.ThrowIfNull(redo);
            ArgumentNullException.ThrowIfNull(desc);
            Node = node ;
            RedoAction = redo;
            Parent = parent;
            Description = desc;
            UndoAction = undo;
        }

        protected T Node { get; set; }
        protected Action RedoAction { get; }
        protected Action? UndoAction { get; }
        protected T? Parent { get; set; }
        
        /// <summary>
        /// Undo.
        /// </summary>
        public virtual void Undo()
        {
            // A missing undo action makes undo a no-op, while the container still moves the entry
            // to the redo stack.
            UndoAction?.Invoke();
        }

        /// <summary>
        /// Redo.
        /// </summary>
        public virtual void Redo()
        {
            // Redo always reruns the stored redo action and ignores the parameter.
            Execute(null);
        }

        #region INTERFACE IMPLS

        public void Execute(object? parameter)
        {
            RedoAction.Invoke();
        }
        
        /// <summary>
        /// Implement IUndoRedoEntry.
        /// </summary>
        public Action UndoRedoAction { get; set; }

        /// <summary>
        /// Implement IUndoRedoEntry.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The id of the creator of this undo entry.
        /// </summary>
        public int Id { get; set; }

        #endregion
    }

    /// <summary>
    /// AddModelUndoCommand adds no behaviour of its own; it only makes the parent parameter
    /// non-nullable for this case.
    /// </summary>
    public class AddModelUndoCommand : ModelUndoCommand<ModelBase>
    {
        public AddModelUndoCommand(ModelBase node, ModelBase parent, Action redo, string desc, 
            Action? undo = null) : base(node, parent, redo, desc, undo)
        {
            
        }
    }
}
