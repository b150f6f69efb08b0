/*
 * Code-behind for the type feature filter view; the constructor sets the given view model as
 * DataContext before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.FeatureFilters.TypeFeatureFilter
{
    /// <summary>
    /// Interaction logic for TypeFeatureFilterView.xaml
    /// </summary>
    public partial class TypeFeatureFilterView : UserControl
    {
        public TypeFeatureFilterView(TypeFeatureFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
