/*
 * WPF control that loads its XAML and binds to the feature tree node filter view model it is
 * given.
 */
using System.Windows.Controls;

namespace ModelProcessor.FeatureFilters.FeatureTreeNodeFeatureFilter;

/// <summary>
/// Interaction logic for FeatureTreeNodeFeatureFilterView.xaml
/// </summary>
public partial class FeatureTreeNodeFeatureFilterView : UserControl
{
    public FeatureTreeNodeFeatureFilterView(FeatureTreeNodeFeatureFilterVM viewModel)
    {
        // The data context is assigned before InitializeComponent, so bindings find it as they
        // load.
        DataContext = viewModel;
        InitializeComponent();
    }
}
