/*
 * Settings control for SimpRepExistsFilterVM; the view model becomes DataContext before
 * InitializeComponent loads the XAML content.
 */
namespace ModelProcessor.Filters.SimpRepExistsFilter
{
    using System.Windows.Controls;

    public partial class SimpRepExistsFilterView : UserControl
    {
        public SimpRepExistsFilterView(SimpRepExistsFilterVM viewModel)
        {
            DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
