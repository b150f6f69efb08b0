/*
 * Code-behind for the dimension report settings view; it sets the view model as data context
 * before the XAML loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportDimensionsTask
{
	/// <summary>
	/// Interaction logic for ReportDimensionsTaskView.xaml
	/// </summary>
	public partial class ReportDimensionsTaskView : UserControl
	{
		public ReportDimensionsTaskView(ReportDimensionsTaskVM viewModel)
		{
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
