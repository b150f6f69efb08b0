namespace ModelProcessor.Filters.DimensiontextOnDrawingFilter
{
    public partial class DimensiontextOnDrawingFilterView
    {
        public DimensiontextOnDrawingFilterView(DimensiontextOnDrawingFilterVM viewModel)
        {
            // DataContext is set ahead of InitializeComponent so bindings resolve on load.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
