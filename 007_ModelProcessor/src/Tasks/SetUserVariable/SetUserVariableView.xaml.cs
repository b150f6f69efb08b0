/*
 * Settings view for the set-user-variable task; DataContext is set before InitializeComponent so
 * XAML bindings resolve against the view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariable
{
	/// <summary>
	/// Interaction logic for SetUserVariableView.xaml
	/// </summary>
	public partial class SetUserVariableView : UserControl
	{
		public SetUserVariableView(SetUserVariableVM viewModel)
		{
			DataContext = viewModel;

			InitializeComponent();
		}
	}
}
