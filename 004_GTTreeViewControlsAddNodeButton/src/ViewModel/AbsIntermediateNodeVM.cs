namespace GTTreeView.ViewModel;

/// <summary>
/// Marks a node that has child nodes.
/// </summary>
public interface AbsIntermediateNodeVM
{
}
