using System.Windows;
using System.Windows.Controls;
using ModelProcessorControls;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Tasks.EditCombinedViewTask;

/// <summary>
/// Interaction Logic for EditCombinedViewTaskView.xaml.
/// </summary>
public partial class EditCombinedViewTaskView
{
	/// <summary>
	/// Initializes a new instance of the <see cref="EditCombinedViewTaskView"/> class.
	/// </summary>
	/// <param name="viewModel">The view model.</param>
	public EditCombinedViewTaskView(EditCombinedViewTaskVM viewModel)
	{
		// DataContext is assigned first so that bindings created by InitializeComponent find the
		// view model.
		DataContext = viewModel;
		InitializeComponent();
	}
}
