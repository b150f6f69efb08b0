/*
 * Code-behind that binds the model notes task's settings view to its view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditModelNotesFromFileTask;

/// <summary>
/// Interaction logic for <c>EditModelNotesFromFileTaskView</c> XAML
/// </summary>
public partial class EditModelNotesFromFileTaskView : UserControl
{
	public EditModelNotesFromFileTaskView(EditModelNotesFromFileTaskVM viewModel)
    {   
        // The view model is assigned before InitializeComponent, so the markup's bindings find
        // their source from the start.
        DataContext = viewModel;
        InitializeComponent();
    }
}
