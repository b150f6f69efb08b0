/*
 * Builds the view for the SetServerActive task, bound to the view model it is given.
 */
using System.Windows;

namespace ModelProcessor.Tasks.SetServerActiveTask;

/// <summary>
/// Interaction logic for SetServerActiveTaskView.xaml
/// </summary>
public partial class SetServerActiveTaskView
{
    public SetServerActiveTaskView(SetServerActiveTaskVM viewModel)
    {
        // Assigned before the XAML loads, so bindings resolve against it at once.
        DataContext = viewModel;
        InitializeComponent();
    }
}
