/*
 * WPF settings control for the feature parameter delete task, bound to the view model it is given.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteFeatureParameterTask;

/// <summary>
/// Interaction logic for DeleteFeatureParameterTaskView.xaml
/// </summary>
public partial class DeleteFeatureParameterTaskView : UserControl
{
	public DeleteFeatureParameterTaskView(DeleteFeatureParameterTaskVM viewModel)
	{
		// Set before InitializeComponent, so bindings created from the XAML already see the view
		// model.
		DataContext = viewModel;
		InitializeComponent();
	}
}
