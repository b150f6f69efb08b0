using System;
using ModelProcessorControls.Exceptions;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// The <see cref="EventArgs"/> relating to the creation of a UndoRedoEntry.
    /// </summary>
    public class UndoRedoEntryCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new (partial initialized) instance.
        /// </summary>
        /// <param name="entry">The undo-redo entry.</param>
        /// <exception cref="NoUndoRedoEntrySpecifiedException">Thrown when the passed parameter is null.</exception>
        public UndoRedoEntryCreatedEventArgs(IUndoRedoEntry entry)
        {
            // Description and IsPropertyValid read through this entry, so it must be non-null from
            // construction on.
            this.UndoRedoEntry = entry ??
                throw new NoUndoRedoEntrySpecifiedException("Undo redo entry cannot be null.");
        }

        /// <summary>
        /// Gets the UndoRedoEntry.
        /// </summary>
        public IUndoRedoEntry UndoRedoEntry { get; }

        /// <summary>
        /// Gets or sets the description of the undo/redo entry.
        /// </summary>
        public string Description
        {
            get => this.UndoRedoEntry.Description;
            set => this.UndoRedoEntry.Description = value;
        }

        /// <summary>
        /// Check property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <returns>True if property is valid for this entry, false if not.</returns>
        public bool IsPropertyValid(string propertyName)
        {
            // A bundle's PropertyName is always empty, so it only matches an empty property name.
            return this.UndoRedoEntry.PropertyName == propertyName;
        }

        public bool IsHandled { get; set; }
    }
}
