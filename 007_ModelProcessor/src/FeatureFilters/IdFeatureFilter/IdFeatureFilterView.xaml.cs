/*
 * WPF control for the id filter, bound to the view model supplied by its caller.
 */
using System.Windows.Controls;

namespace ModelProcessor.FeatureFilters.IdFeatureFilter;

/// <summary>
/// Interaction logic for IdFeatureFilterView.xaml
/// </summary>
public partial class IdFeatureFilterView : UserControl
{
    public IdFeatureFilterView(IdFeatureFilterVM viewModel)
    {
        // Set first, so the XAML's bindings resolve against this view model.
        DataContext = viewModel;
        InitializeComponent();
    }
}
