/*
 * Event arguments for deletion, adding nothing to the inherited Cancel, AllowUndoRedo and
 * DataManager members.
 */
namespace ModelProcessor.CommonSource.MPZDataModels
{
    public record class NodeDeleteEventArgs(ModelProcessor.CommonSource.Data.IPathManager manager) : FileSystemEventArgs(manager)
    {
    }
}
