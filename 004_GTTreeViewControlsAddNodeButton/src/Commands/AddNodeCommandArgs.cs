using GTTreeView.ViewModel;

namespace GTTreeView.Commands;

/// <summary>
/// What AddNodeCommand adds (a tree node view model, or an item it is made from) and the node it
/// is added at.
/// </summary>
public class AddNodeCommandArgs
{
    public AddNodeCommandArgs(AbsGTTreeVM target, object newItem)
    {
        Target = target;
        NewItem = newItem;
    }

    public AbsGTTreeVM Target { get; }

    public object NewItem { get; }
}
