/*
 * Hosts the formats-on-sheets filter settings view, assigning the view model as DataContext before
 * InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.FormatsOnSheetsFilter;

/// <summary>
/// Логика взаимодействия для FormatsOnSheetsFilterView.xaml
/// </summary>
public partial class FormatsOnSheetsFilterView : UserControl
{
	public FormatsOnSheetsFilterView(FormatsOnSheetsFilterVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
