using ModelProcessor.CommonSource.Exceptions;

namespace ModelProcessor.UndoRedo;

/// <summary>
/// Provides data to UndoRedoEntryCreatedEventArgs.
/// Only used internally.
/// </summary>
public class UndoRedoEntryCreatedEventArgs
{
    /// <summary>
    /// Define an entry. Must be either an UndoRedoEntry or a UndoRedoBundleEntry.
    /// </summary>
    /// <param name="entry"></param>
    /// <exception cref="NoUndoRedoEntrySpecifiedException">No undoredo entry specified.</exception>
    internal UndoRedoEntryCreatedEventArgs(IUndoRedoEntry entry) 
    {
        // A null entry throws a project exception rather than ArgumentNullException.
        UndoRedoEntry = entry ?? throw new NoUndoRedoEntrySpecifiedException("Undo redo entry cannot be null.");
    }

    /// <summary>
    /// Get the undoredo entry.
    /// </summary>
    internal IUndoRedoEntry UndoRedoEntry { get; }

    /// <summary>
    /// Get the description.
    /// </summary>
    internal string Description
    {
        get => UndoRedoEntry.Description;
        // Writes through to the entry, so the entry's own empty-value checks apply.
        set => UndoRedoEntry.Description = value;
    }

    /// <summary>
    /// Is the provied propertyName valid; That is the property which will trigger the undo.
    /// We don't want all properties who triggers undo in our event.
    /// </summary>
    /// <param name="propertyName">Name of property</param>
    /// <returns>True if property valid, false otherwise.</returns>
    internal bool IsPropertyValid(string propertyName)
    {
        // This is an ordinal, case-sensitive comparison; tree, model and bundle entries have an
        // empty property name, so they only match an empty name.
        return UndoRedoEntry.PropertyName == propertyName;
    }

    /// <summary>
    /// Set if the handled entry has been handled by the receiver.
    /// </summary>
    internal bool IsHandled { get; set; }
}
