namespace GTTreeView.ViewModel;

/// <summary>
/// A node of the tree. A placeholder node (such as an add button) stands only in the view model
/// and has no data model behind it.
/// </summary>
public interface AbsGTTreeVM
{
    bool IsPlaceholderNode { get; }
}
