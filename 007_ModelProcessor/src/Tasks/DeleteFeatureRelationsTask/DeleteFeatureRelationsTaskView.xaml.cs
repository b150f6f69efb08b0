/*
 * WPF settings control for the feature relations delete task, bound to the view model it is given.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteFeatureRelationsTask;

/// <summary>
/// Interaction logic for DeleteFeatureRelationsTaskView.xaml
/// </summary>
public partial class DeleteFeatureRelationsTaskView : UserControl
{
	public DeleteFeatureRelationsTaskView(DeleteFeatureRelationsTaskVM viewModel)
	{
		// Set before InitializeComponent, so bindings created from the XAML already see the view
		// model.
		DataContext = viewModel;
		InitializeComponent();
	}
}
