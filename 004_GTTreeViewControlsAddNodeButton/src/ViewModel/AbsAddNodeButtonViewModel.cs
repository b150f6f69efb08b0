namespace GTTreeView.ViewModel;

/// <summary>
/// The view model behind an add button: it makes the item that a click adds.
/// </summary>
public interface AbsAddNodeButtonViewModel
{
    object NewInstance();
}
