using ModelProcessor.CommonSource.Data;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    /// <summary>
    /// Event arguments for file system events.
    /// </summary>
    public abstract record class FileSystemEventArgs(IPathManager manager)
    {
        /// <summary>
        /// Set to true to cancel moving an MPX node to a new location, or false to do the default action.
        /// </summary>
        public bool Cancel { get; set; } = false;

        /// <summary>
        /// Set to true to write an undo/redo item to the history manager as part of the view model processing moving or deleting an MPX node. All nodes that wish to have undo/redo capabilities
        /// will receive a Reference to the history manager at the same time as the file system event. Once this data is recorded in the UI thread, set this to false to prevent the history from
        /// writing the same values twice.
        /// </summary>
        public bool AllowUndoRedo { get; set; } = true;

        /// <summary>
        /// Exposes the manager passed at construction. Every handler of one raise gets this same
        /// instance, so a later handler sees the Cancel and AllowUndoRedo values an earlier one
        /// set.
        /// </summary>
        public IPathManager DataManager { get => manager; }
    }
}
