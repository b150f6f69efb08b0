using System;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// Attribute for getting the undo/redo description of a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UndoRedoAttribute : Attribute
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through Description.
        /// </summary>
        private string _description;

        #region Constructor

        /// <summary>
        /// UndoRedoAttribute constructor.
        /// </summary>
        /// <param name="description">The description.</param>
        public UndoRedoAttribute(string description)
        {
            this._description = description;
        }

        #endregion Constructor

        #region Getters

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get { return this._description; }
        }
        #endregion
    }
}
