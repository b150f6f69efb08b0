using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportParameterTask;

/// <summary>
/// Settings view of <see cref="ReportParameterTaskVM"/>: the report name, the parameters to
/// report (a row is removed with the Delete key) and what is reported of each.
/// </summary>
public partial class ReportParameterTaskView : UserControl
{
	public ReportParameterTaskView(ReportParameterTaskVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}

	private void AddParameter_OnClick(object sender, RoutedEventArgs e)
	{
		((ReportParameterTaskVM)DataContext).Parameters.Add(new ParameterNameVM(new ParameterNameDM()));
	}
}
