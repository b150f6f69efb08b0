using System;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// Class that defines an undo/redo action.
    /// </summary>
    public class UndoRedoEntry : IUndoRedoEntry
    {
        #region Fields

        private string _descriptionAttribute;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Creates an instance of a new undo/redo entry.
        /// </summary>
        /// <param name="description">The undo/redo description.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="action">The undo/redo action.</param>
        /// <exception cref="ArgumentException">Thrown when one of the passed parameters is null.</exception>
        public UndoRedoEntry(string description, string propertyName, Action action)
        {
            // Both description and property name must be non-empty; the action may be null, and
            // Undo and Redo then skip it.
            if (string.IsNullOrEmpty(description)
                || string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Parameter cannot be null.");
            }

            this._descriptionAttribute = description;
            this.PropertyName = propertyName;
            this.UndoRedoAction = action;
        }

        #endregion Constructor

        #region Getters

        /// <summary>
        /// Gets or sets the description of the undo/redo entry.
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
        /// Gets the property name.
        /// </summary>
        public string PropertyName { get; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the undo/redo action.
        /// </summary>
        public Action UndoRedoAction { get; set; }

        /// <summary>
        /// Gets the undo/redo type.
        /// </summary>
        public UndoType UndoRedoType
        {
            get
            {
                return UndoType.NORMAL;
            }
        }
        #endregion
    }
}
