/*
 * Settings view and view model for a thread tolerance filter; the view model declares no members
 * beyond its constructor, so all its behaviour comes from the name-filter base.
 */
using ModelProcessor.Filters;
using System.Windows;
using System.Windows.Controls;


namespace ModelProcessor.FeatureFilters.ThreadToleranceFeatureFilter
{
    /// <summary>
    /// Interaction logic for ThreadToleranceFeatureFilterView.xaml
    /// </summary>
    public partial class ThreadToleranceFeatureFilterView : UserControl
    {
        public ThreadToleranceFeatureFilterView(ThreadToleranceFeatureFilterVM viewModel)
        {
            // The view model becomes the DataContext for the XAML bindings.
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }

    [FeatureFilterSettingsView(typeof(ThreadToleranceFeatureFilterView))]
    public sealed class ThreadToleranceFeatureFilterVM : AbsFilterWithNameVM
    {
        public ThreadToleranceFeatureFilterVM(ThreadToleranceFeatureFilterDM dataModel)
          : base(dataModel)
        {
        }
    }
}
