/*
 * Settings panel for the dimension text filter; the view model is set as DataContext before the
 * XAML loads.
 */
namespace ModelProcessor.Filters.DimensiontextOnDrawingFilter
{
    public partial class DimensiontextOnDrawingFilterView : System.Windows.Controls.UserControl
    {
        public DimensiontextOnDrawingFilterView(DimensiontextOnDrawingFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
