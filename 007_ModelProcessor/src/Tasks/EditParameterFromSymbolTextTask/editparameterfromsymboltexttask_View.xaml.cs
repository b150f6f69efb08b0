/*
 * Code-behind that attaches the symbol text task's view model to its settings view.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditParameterFromSymbolTextTask;

/// <summary>
/// Interaction logic for <c>EditParameterFromSymbolTextTaskView</c> XAML
/// </summary>
public partial class EditParameterFromSymbolTextTaskView : UserControl
{
	public EditParameterFromSymbolTextTaskView(EditParameterFromSymbolTextTaskVM viewModel)
    {   
        // The DataContext is set first, so the bindings created by InitializeComponent resolve
        // against this view model.
        DataContext = viewModel;
        InitializeComponent();
    }
}
