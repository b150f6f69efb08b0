/*
 * Settings control that sets the view model as DataContext before InitializeComponent creates its
 * bindings.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.StartMsdosCommandTask;

public partial class StartMsdosCommandTaskView : UserControl
{
    public StartMsdosCommandTaskView(StartMsdosCommandTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
