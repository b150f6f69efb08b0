namespace ModelProcessor.Messages;

/// <summary>
/// Sent after a node of the project tree was deleted, moved or renamed. Path is the node's
/// relative path before the change, NewPath the one after it (null for a deletion).
/// </summary>
public sealed class GTTreeViewItemChangedMessage(GTTreeViewItemChangedMessage.ChangeType type, string path, string? newPath = null)
{
    public enum ChangeType
    {
        NODE_DELETED,
        NODE_MOVED,
        NODE_RENAMED,
    }

    public ChangeType Type { get; } = type;

    public string Path { get; } = path;

    public string? NewPath { get; } = newPath;
}
