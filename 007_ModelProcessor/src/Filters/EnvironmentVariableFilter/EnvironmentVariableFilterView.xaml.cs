/*
 * Settings panel for the environment variable filter; it binds to the view model passed to its
 * constructor.
 */
namespace ModelProcessor.Filters.EnvironmentVariableFilter
{
    public partial class EnvironmentVariableFilterView : System.Windows.Controls.UserControl
    {
        public EnvironmentVariableFilterView( EnvironmentVariableFilterVM viewModel )
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
