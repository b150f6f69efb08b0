/*
 * Code-behind that sets the missing-task view model as DataContext and then loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.MissingTask;

/// <summary>
/// Interaction logic for MissingTaskView.xaml
/// </summary>
public partial class MissingTaskView : UserControl
{
    public MissingTaskView(MissingTaskVM viewModel)
    {
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
