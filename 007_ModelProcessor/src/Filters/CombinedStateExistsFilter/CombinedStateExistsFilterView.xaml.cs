/*
 * Code-behind for the combined state exists filter settings view; the constructor binds the given
 * view model as DataContext before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;
using ModelProcessor.Filters.CombinedStateExistsFilter;

namespace ModelProcessor.Filters.CombinedStateExistsFilter
{
    /// <summary>
    /// Interaction logic for CombinedStateExistsFilterView.xaml
    /// </summary>
    public partial class CombinedStateExistsFilterView : UserControl
    {
        public CombinedStateExistsFilterView(CombinedStateExistsFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
