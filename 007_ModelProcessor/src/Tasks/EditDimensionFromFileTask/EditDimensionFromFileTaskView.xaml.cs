/*
 * Settings view for the dimension-editing task, bound to the view model passed to its constructor.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditDimensionFromFileTask;
/// <summary>
///     Interaktionslogik für EditDimensionFromFileTaskView.xaml
/// </summary>
public partial class EditDimensionFromFileTaskView : UserControl
{
	public EditDimensionFromFileTaskView(EditDimensionFromFileTaskVM viewModel)
	{
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
