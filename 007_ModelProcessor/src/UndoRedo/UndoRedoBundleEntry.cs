using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Can contain many undoredo entries. 
    /// </summary>
    internal class UndoRedoBundleEntry : IUndoRedoEntry
    {
        private readonly UndoRedoEntry[] _entries;
        private string _descriptionAttribute;

        /// <summary>
        /// Empty, so an event-args property check only matches an empty property name for bundles.
        /// </summary>
        public string PropertyName { get; } = string.Empty;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="description"></param>
        /// <param name="entries"></param>
        internal UndoRedoBundleEntry(string description, params UndoRedoEntry[] entries)
        {
            // The array is stored as given, so changes made to it by the caller afterwards change
            // what is undone.
            _entries = entries;
            _descriptionAttribute = description;
        }

        /// <summary>
        /// Get the undoredo-entries in this bundle.
        /// </summary>
        internal UndoRedoEntry[] UndoRedoEntries => _entries;
        
        /// <summary>
        /// Undo redo task.
        /// </summary>
        public Action UndoRedoAction { get; set; }
        /// <summary>
        /// Always BUNDLE; Undo replays the member entries, but Redo uses this object's
        /// UndoRedoAction.
        /// </summary>
        public UndoType UndoRedoType =>  UndoType.BUNDLE;
        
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

        /// <summary>
        /// The id of the creator of this undo entry.
        /// </summary>
        public int Id { get; set; }
    }
}
