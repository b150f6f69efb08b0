/*
 * Code-behind that binds the material task's settings view to its view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditMaterialFromFileTask;

/// <summary>
/// Interaction logic for <c>EditMaterialFromFileTaskView</c> XAML
/// </summary>
public partial class EditMaterialFromFileTaskView : UserControl
{
	public EditMaterialFromFileTaskView(EditMaterialFromFileTaskVM viewModel)
    {   
        // The DataContext is set before the XAML loads, so its bindings resolve against the view
        // model.
        DataContext = viewModel;
        InitializeComponent();
    }
}
