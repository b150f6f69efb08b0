/*
 * Hosts the instance-exists filter settings view, assigning the view model as DataContext before
 * InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.InstanceExistsFilter;

/// <summary>
/// Логика взаимодействия для InstanceExistsFilterView.xaml
/// </summary>
public partial class InstanceExistsFilterView : UserControl
{
	public InstanceExistsFilterView(InstanceExistsFilterVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
