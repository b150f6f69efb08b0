using System;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// Class that defines an undo/redo action.
    /// </summary>
    public class UndoRedoBundleEntry : IUndoRedoEntry
    {
        #region Fields

        /// <summary>
        /// Held by reference, not copied, so later changes to the passed array show through
        /// UndoRedoEntries. A call with no entries gives an empty array, and undoing it does
        /// nothing.
        /// </summary>
        private readonly UndoRedoEntry[] _entries;
        private string _descriptionAttribute;

        #endregion Fields
        /// <summary>
        /// Gets the property name.
        /// </summary>
        public string PropertyName { get; } = string.Empty;

        /// <summary>
        /// Creates an instance of a new undo/redo bundle entry.
        /// </summary>
        /// <param name="description">The undo/redo bundle description.</param>
        /// <param name="entries">The undo redo entries to be bundled.</param>
        internal UndoRedoBundleEntry(string description,
                                    params UndoRedoEntry[] entries)
        {
            this._entries = entries;
            this._descriptionAttribute = description;
        }

        /// <summary>
        /// Gets undo redo entries.
        /// </summary>
        internal UndoRedoEntry[] UndoRedoEntries
        {
            get { return this._entries; }
        }

        /// <summary>
        /// Gets or sets the undo/redo action.
        /// </summary>
        public Action UndoRedoAction { get; set; }

        /// <summary>
        /// Gets the undo/redo bundle type.
        /// </summary>
        public UndoType UndoRedoType
        {
            get { return UndoType.BUNDLE; }
        }

        /// <summary>
        /// Gets or sets description of the undo/redo bundle entry.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when value of the description is null or empty string.</exception>
        public string Description
        {
            get
            {
                return this._descriptionAttribute;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter cannot be null or empty", nameof(value));
                }

                this._descriptionAttribute = value;
            }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }
    }
}
