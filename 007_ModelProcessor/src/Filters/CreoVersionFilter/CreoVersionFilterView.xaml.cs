/*
 * Code-behind for the Creo version filter settings view; the constructor sets the view model as
 * DataContext before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.CreoVersionFilter
{
    /// <summary>
    /// Interaction logic for CreoVersionFilterView.xaml
    /// </summary>
    public partial class CreoVersionFilterView : UserControl
    {
        public CreoVersionFilterView(CreoVersionFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
