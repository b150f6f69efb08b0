/*
 * Settings view for the symbol-group change task.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ChangeSymbolGroupTask;

/// <summary>
///     Interaction logic for ChangeSymbolGroupTaskView.xaml
/// </summary>
public partial class ChangeSymbolGroupTaskView : UserControl
{
    /// <summary>
    /// DataContext is set first so that bindings made during InitializeComponent find the view
    /// model.
    /// </summary>
    public ChangeSymbolGroupTaskView(ChangeSymbolGroupTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
