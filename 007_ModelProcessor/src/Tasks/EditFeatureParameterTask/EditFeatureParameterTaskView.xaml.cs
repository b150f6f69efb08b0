/*
 * Code-behind of the settings view; it sets the view model as DataContext, then builds the XAML
 * with InitializeComponent.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditFeatureParameterTask
{
	public partial class EditFeatureParameterTaskView : UserControl
	{
		public EditFeatureParameterTaskView(EditFeatureParameterTaskVM viewModel)
		{
			this.DataContext = viewModel;
			InitializeComponent();
		}
	}
}
