using System.Windows.Controls;

using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.GroupLayersTask;

/// <summary>
/// Interaction logic for GroupLayersTaskView.xaml
/// </summary>
public partial class GroupLayersTaskView : UserControl
{
    /// <summary>
    /// The view model is bound before the XAML loads, so the pattern list and group name display at
    /// once.
    /// </summary>
    public GroupLayersTaskView(GroupLayersTaskVM viewModel)
    {
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
