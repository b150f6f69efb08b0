/*
 * Settings panel for the explode-state filter, bound to the view model passed to its constructor.
 */
namespace ModelProcessor.Filters.ExplodeStateExistsFilter
{
    public partial class ExplodeStateExistsFilterView : System.Windows.Controls.UserControl
    {
        public ExplodeStateExistsFilterView(ExplodeStateExistsFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
