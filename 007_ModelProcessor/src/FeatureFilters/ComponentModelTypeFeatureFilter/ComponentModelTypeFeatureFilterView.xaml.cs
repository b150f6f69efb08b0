/*
 * WPF control built from its XAML, with the view model from its constructor as data context.
 */
using System.Windows.Controls;

namespace ModelProcessor.FeatureFilters.ComponentModelTypeFeatureFilter;

/// <summary>
/// Interaction logic for ComponentModelTypeFeatureFilterView.xaml
/// </summary>
public partial class ComponentModelTypeFeatureFilterView : UserControl
{
    public ComponentModelTypeFeatureFilterView(ComponentModelTypeFeatureFilterVM viewModel)
    {
        // Set before InitializeComponent, so XAML bindings see the view model once they are
        // created.
        DataContext = viewModel;
        InitializeComponent();
    }
}
