/*
 * A user control that receives its view model through the constructor and uses it as the
 * DataContext for its XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportFamilyTableTask;

/// <summary>
/// Interaction logic for ReportFamilyTableTaskView.xaml
/// </summary>
public partial class ReportFamilyTableTaskView : UserControl
{
	public ReportFamilyTableTaskView(ReportFamilyTableTaskVM viewModel)
	{
		// The DataContext is set before InitializeComponent, so bindings declared in the XAML find
		// the view model as soon as they load.
		DataContext = viewModel;
		InitializeComponent();
	}
}
