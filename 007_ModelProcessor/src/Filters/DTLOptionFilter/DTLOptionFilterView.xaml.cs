/*
 * Settings panel for the DTL option filter; its XAML bindings resolve against the view model
 * passed in.
 */
namespace ModelProcessor.Filters.DTLOptionFilter
{
    public partial class DTLOptionFilterView : System.Windows.Controls.UserControl
    {
        public DTLOptionFilterView(DTLOptionFilterVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
