/*
 * Settings control for the Data Matrix task, bound to the view model it receives.
 */
namespace ModelProcessor.Tasks.SetDMCodeTask;

using System.Windows.Controls;

public partial class SetDMCodeTaskView : UserControl
{
    public SetDMCodeTaskView(SetDMCodeTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
