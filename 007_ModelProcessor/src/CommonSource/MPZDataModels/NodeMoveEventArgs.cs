/*
 * Event data for a node move, carrying the path manager plus the node's new and old relative
 * paths.
 */
using ModelProcessor.CommonSource.Data;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    public record NodeMoveEventArgs(IPathManager manager, string newRelativePath, string oldRelativePath) : FileSystemEventArgs(manager)
    {
        public string NewRelativePath { get => newRelativePath; }
        public string OldRelativePath { get => oldRelativePath; }
    }
}
