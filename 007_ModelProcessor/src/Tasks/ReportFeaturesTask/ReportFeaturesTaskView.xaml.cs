/*
 * A user control that receives its view model through the constructor and uses it as the
 * DataContext for its XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportFeaturesTask;

/// <summary>
/// Interaction logic for ReportFeaturesTaskView.xaml
/// </summary>
public partial class ReportFeaturesTaskView : UserControl
{
	public ReportFeaturesTaskView(ReportFeaturesTaskVM viewModel)
	{
		// This assignment comes before InitializeComponent, so the XAML bindings resolve against
		// the view model.
		DataContext = viewModel;
		InitializeComponent();
	}
}
