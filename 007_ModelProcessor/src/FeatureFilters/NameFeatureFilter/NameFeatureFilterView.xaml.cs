/*
 * Binds a WPF settings view to a name-based filter view model, which adds nothing to its base and
 * is tied to the view type by its attribute.
 */
using System.Windows.Controls;
using System.Windows;
using ModelProcessor.Filters;


namespace ModelProcessor.FeatureFilters.NameFeatureFilter
{
    /// <summary>
    /// Interaction logic for NameFeatureFilterView.xaml
    /// </summary>
    public partial class NameFeatureFilterView : UserControl
    {
        public NameFeatureFilterView(NameFeatureFilterVM viewModel)
        {
            // Bindings in the XAML resolve against this view model.
            this.DataContext = viewModel;
            InitializeComponent();
        }

    }

    [FeatureFilterSettingsView(typeof(NameFeatureFilterView))]
    public sealed class NameFeatureFilterVM : AbsFilterWithNameVM
    {
        public NameFeatureFilterVM(NameFeatureFilterDM dataModel)
          : base(dataModel)
        {
        }
    }
}
