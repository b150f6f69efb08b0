using System;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// Determines an undo entry for an item which has been added or removed from a list.
    /// In the event the entry contains just a task, it's not possible to check wheter it's
    /// been an item added or an item removed. So this entry must be used in this case.
    /// </summary>
    internal class ItemAddedOrRemovedEntry : IUndoRedoEntry
    {
        public Action UndoRedoAction { get; set; }
        
        /// <summary>
        /// Has no setter, so it stays at the first enum value unless that is ADD_OR_REMOVED; only
        /// then does AddUndoEntry drop the entry.
        /// </summary>
        public UndoType UndoRedoType { get; }
        public string Description { get; set; }
        public string PropertyName { get; }
        
        public int Id { get; set; }
    }
}
