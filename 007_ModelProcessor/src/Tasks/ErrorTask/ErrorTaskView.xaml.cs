using System.Windows.Controls;

namespace ModelProcessor.Tasks.ErrorTask;

/// <summary>
/// Interaction logic for ErrorTaskView.xaml
/// </summary>
public partial class ErrorTaskView : UserControl
{
    public ErrorTaskView(ErrorTaskVM viewModel)
    {
        // The DataContext is set before InitializeComponent, as in the 3MF view.
        DataContext = viewModel;

        InitializeComponent();
    }
}
