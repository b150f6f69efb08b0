using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Undo redo attribute.
    /// Properties is decorated with this to mark that a valid entry will be genereated when value is changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class UndoRedoAttribute : Attribute
    {
        private string _undoRedoDescription;

        /// <summary>
        /// Constructor.
        /// Must be constructed with a description of the property change.
        /// </summary>
        /// <param name="description">Description of the property change.</param>
        /// <exception cref="ArgumentException">Argument contains an error.</exception>
        internal UndoRedoAttribute(string description)
        {
            // Null, empty and whitespace-only descriptions are all rejected, so every marked
            // property carries readable text for the history.
            if (String.IsNullOrWhiteSpace(description))
            {
                throw new ArgumentException("Parameter cannot be empty.", "description");
            }

            _undoRedoDescription = description;
        }

        /// <summary>
        /// Description of the property.
        /// </summary>
        internal string Description
        {
            get => _undoRedoDescription;
            set
            {
                // The setter keeps the same rule as the constructor, so a description can never
                // become blank after construction.
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException("Parameter cannot be empty", "value");
                }

                _undoRedoDescription = value;
            }
        }
    }
}
