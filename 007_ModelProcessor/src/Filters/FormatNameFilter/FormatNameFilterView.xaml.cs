/*
 * Hosts the format-name filter settings view, assigning the view model as DataContext before
 * InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.FormatNameFilter
{
    // Логика взаимодействия для FormatNameFilterView.xaml
    public partial class FormatNameFilterView : UserControl
    {
        public FormatNameFilterView(FormatNameFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
