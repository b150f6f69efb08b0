namespace GTTreeView.ViewModel;

/// <summary>
/// Marks a leaf node that shows settings.
/// </summary>
public interface AbsSettingsNodeViewModel
{
}
