/*
 * Settings control that sets its view model as DataContext before InitializeComponent builds the
 * bindings.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.StartModelcheckTask;

public partial class StartModelcheckTaskView : UserControl
{
    public StartModelcheckTaskView(StartModelcheckTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
