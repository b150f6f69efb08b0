/*
 * Settings view for the user-input task; DataContext is assigned before InitializeComponent so
 * bindings created while loading the XAML find the view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask
{
	/// <summary>
	/// Interaction logic for SetUserVariableFromUserInputTaskView.xaml
	/// </summary>
	public partial class SetUserVariableFromUserInputTaskView : UserControl
	{
		public SetUserVariableFromUserInputTaskView(SetUserVariableFromUserInputTaskVM viewModel)
		{
			DataContext = viewModel;

			InitializeComponent();
		}
	}
}
