using System;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// Common shape of the entries an <see cref="UndoRedoContainer"/> holds.
    /// </summary>
    public interface IUndoRedoEntry
    {
        /// <summary>
        /// Nullable, so an entry may exist with no action assigned.
        /// </summary>
        Action? UndoRedoAction { get; set; }

        UndoType UndoRedoType { get; }

        string Description { get; set; }

        string PropertyName { get; }

        int Id { get; set; }
    }

    /// <summary>
    /// Members after NORMAL take the implicit values 1 to 4 in order, so reordering them changes their
    /// numbers.
    /// </summary>
    public enum UndoType
    {
        NORMAL = 0,
        BUNDLE,
        ADD_OR_REMOVED,
        TREE_UNDO_COMMAND,
        MODEL_UNDO_COMMAND
    }
}
