using ModelProcessor.Tasks;
using System;

namespace ModelProcessor.UndoRedo;

/// <summary>
/// <see cref="IUndoRedoEntry"/>.
/// </summary>
public class TreeUndoRedoCommand<T> : IUndoCommand, IUndoRedoEntry where T : TreeViewItemVM
{
    /// <summary>
    /// Some impl of undo/redo.
    /// </summary>
    public UndoType UndoRedoType { get; set; } = UndoType.TREE_UNDO_COMMAND;

    /// <summary>
    /// Always empty; tree commands are matched by type, not by property name.
    /// </summary>
    public string PropertyName { get; } = string.Empty;

    /// <summary>
    /// A tree node needed for send a relevant types for actions.
    /// An action is also needed for redo and an undo is optional.
    /// </summary>
    public TreeUndoRedoCommand(T node, Action redo, string desc, Action? undo = null)
    {
        // Redo and description are required; node may be null, in which case Parent is null too.
        ArgumentNullException.ThrowIfNull(redo);
        ArgumentNullException.ThrowIfNull(desc);
        Node = node;
        RedoAction = redo;
        // Parent is captured at construction, before any removal, so an undo can reattach the node
        // to its former parent.
        Parent = node?.Parent as T;
        Description = desc;
        UndoAction = undo;
    }

    protected T Node { get; }
    protected Action RedoAction { get; }
    protected Action? UndoAction { get; }
    protected T? Parent { get; set; }
    
    /// <summary>
    /// Undo.
    /// </summary>
    public virtual void Undo()
    {
        // With no undo action, undoing does nothing, yet the container still moves the entry to
        // the redo stack.
        UndoAction?.Invoke();
    }

    /// <summary>
    /// Redo.
    /// </summary>
    public virtual void Redo()
    {
        // The parameter is unused; redo always runs the stored redo action.
        Execute(null);
    }

    #region INTERFACE IMPLS

    public void Execute(object parameter)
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
