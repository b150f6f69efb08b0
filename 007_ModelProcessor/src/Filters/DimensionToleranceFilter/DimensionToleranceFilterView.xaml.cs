/*
 * Settings panel for the dimension tolerance filter, using the injected view model as its binding
 * source.
 */
namespace ModelProcessor.Filters.DimensionToleranceFilter
{
    public partial class DimensionToleranceFilterView : System.Windows.Controls.UserControl
    {
        public DimensionToleranceFilterView(DimensionToleranceFilterVM viewModel)
        {
            // Set before InitializeComponent, so bindings created while loading the XAML see the
            // view model.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
