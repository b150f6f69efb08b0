using System.Windows.Controls;

namespace ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// Interaction logic for TaskGroupView.xaml: the mode of the group and the mode's settings.
/// </summary>
public partial class TaskGroupView : UserControl
{
    public TaskGroupView(TaskGroupVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
