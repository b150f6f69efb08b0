/*
 * Builds a WPF user control bound to the CrossSectionExistsFilterVM supplied by the caller.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.CrossSectionExistsFilter
{
    /// <summary>
    /// Interaction logic for CrossSectionExistsFilterView.xaml
    /// </summary>
    public partial class CrossSectionExistsFilterView : UserControl
    {
        public CrossSectionExistsFilterView(CrossSectionExistsFilterVM viewModel)
        {
            // Set before InitializeComponent so XAML bindings find the view model when they load.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
