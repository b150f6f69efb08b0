/*
 * Settings view for the working-directory task; DataContext is assigned before InitializeComponent
 * so bindings created while loading the XAML find the view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetWorkingDirectoryTask
{
	/// <summary>
	/// Interaction logic for SetWorkingDirectoryTaskView.xaml
	/// </summary>
	public partial class SetWorkingDirectoryTaskView : UserControl
	{
		public SetWorkingDirectoryTaskView(SetWorkingDirectoryTaskVM viewModel)
		{
			DataContext = viewModel;

			InitializeComponent();
		}
	}
}
