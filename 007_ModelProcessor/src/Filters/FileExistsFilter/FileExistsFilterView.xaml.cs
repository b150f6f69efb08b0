/*
 * Hosts the file-exists filter settings view, using the supplied view model as DataContext before
 * loading XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.FileExistsFilter;

/// <summary>
/// Логика взаимодействия для FileExistsFilterView.xaml
/// </summary>
public partial class FileExistsFilterView : UserControl
{
	public FileExistsFilterView(FileExistsFilterVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
