/*
 * Code-behind for the dependency report settings view; it sets the view model as data context
 * before the XAML loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportDependenciesTask
{
	/// <summary>
	/// Interaction logic for ReportDependenciesTaskView.xaml
	/// </summary>
	public partial class ReportDependenciesTaskView : UserControl
	{
		public ReportDependenciesTaskView(ReportDependenciesTaskVM viewModel)
		{
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
