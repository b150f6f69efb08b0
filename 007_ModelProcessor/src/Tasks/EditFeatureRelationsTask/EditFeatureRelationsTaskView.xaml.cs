/*
 * Code-behind that assigns the view model as DataContext, then loads the XAML with
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditFeatureRelationsTask
{
	public partial class EditFeatureRelationsTaskView : UserControl
	{
		public EditFeatureRelationsTaskView(EditFeatureRelationsTaskVM viewModel)
		{
			this.DataContext = viewModel;
			InitializeComponent();
		}
	}
}
