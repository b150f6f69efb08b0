/*
 * Settings view for the add-symbol task.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.AddSymbolTask;

/// <summary>
///     Interaction logic for AddSymbolTaskView.xaml
/// </summary>
public partial class AddSymbolTaskView : UserControl
{
    /// <summary>
    /// DataContext is set first so that bindings made during InitializeComponent find the view
    /// model.
    /// </summary>
    public AddSymbolTaskView(AddSymbolTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
