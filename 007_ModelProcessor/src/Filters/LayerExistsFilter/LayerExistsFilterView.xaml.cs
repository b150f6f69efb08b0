/*
 * Hosts the layer-exists filter settings view, assigning the view model as DataContext before
 * InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.LayerExistsFilter
{
    // Логика взаимодействия для LayerExistsFilterView.xaml
    public partial class LayerExistsFilterView : UserControl
    {
        public LayerExistsFilterView(LayerExistsFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
