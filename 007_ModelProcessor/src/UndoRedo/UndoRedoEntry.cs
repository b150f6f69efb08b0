/*
 * Holds one undo or redo step as a description, the name of the changed property and an action to
 * run, and always reports its type as NORMAL.
 */
using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// This class defines an entry in the undostack.
    /// </summary>
    internal class UndoRedoEntry : IUndoRedoEntry
    {
        private string _descriptionAttribute;

        internal UndoRedoEntry(string description, string propertyName, Action action)
        {
            // The description and the property name must both be non-empty, but the action is
            // stored without a null check.
            if (String.IsNullOrEmpty(description) || String.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Parameter cannot be null.");
            }

            _descriptionAttribute = description;
            this.PropertyName = propertyName;
            this.UndoRedoAction = action;
        }

        public string Description
        {
            get => _descriptionAttribute;
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter cannot be null or empty", "value");
                }

                _descriptionAttribute = value;
            }
        }

        public string PropertyName { get; }

        /// <summary>
        /// The id of the creator of this undo entry.
        /// </summary>
        public int Id { get; set; }
        public Action UndoRedoAction { get; set; }

        /// <summary>
        /// NORMAL sends this entry to the container's default branch, which invokes UndoRedoAction
        /// for both undo and redo.
        /// </summary>
        public UndoType UndoRedoType => UndoType.NORMAL;
    }
}
