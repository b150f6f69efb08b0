namespace ModelProcessor.Filters.DTLOptionFilter
{
    public partial class DTLOptionFilterView
    {
        public DTLOptionFilterView(DTLOptionFilterVM viewModel)
        {
            // DataContext is assigned before InitializeComponent so bindings resolve on load.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
