using System;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// Class that defines an add/remove action.
    /// </summary>
    public class ItemAddedOrRemovedEntry : IUndoRedoEntry
    {
        public ItemAddedOrRemovedEntry()
        {
        }

        /// <summary>
        /// Creates an entry with the given description and property name.
        /// </summary>
        public ItemAddedOrRemovedEntry(string description, string propertyName)
        {
            this.Description = description;
            this.PropertyName = propertyName;
        }

        /// <summary>
        /// Gets or sets the undo/redo action.
        /// </summary>
        public Action UndoRedoAction { get; set; }

        /// <summary>
        /// Gets the undo/redo type.
        /// </summary>
        public UndoType UndoRedoType {get; }

        /// <summary>
        /// Gets the property name.
        /// </summary>
        public string PropertyName { get; }

        /// <summary>
        /// Unlike the other entry types, this accepts a null or empty description. UndoRedoType is
        /// never set, so it keeps its default enum value.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }
    }
}
