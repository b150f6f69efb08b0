/*
 * Code-behind that attaches the parameter-from-file task's view model to its settings view.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditParameterFromFileTask;

/// <summary>
/// Interaction logic for <c>EditParameterFromFileTaskView</c> XAML
/// </summary>
public partial class EditParameterFromFileTaskView : UserControl
{
	public EditParameterFromFileTaskView(EditParameterFromFileTaskVM viewModel)
    {   
        // Assigned before InitializeComponent, so the XAML bindings see the view model as soon as
        // they are created.
        DataContext = viewModel;
        InitializeComponent();
    }
}
