/*
 * Settings control for the unit-system filter that binds to the given view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.UnitsystemFilter;

public partial class UnitsystemFilterView : UserControl
{   
    public UnitsystemFilterView(UnitsystemFilterVM viewModel)
    {
        // Set before InitializeComponent so the XAML bindings have the view model as their source
        // when they are created.
        DataContext = viewModel;

        InitializeComponent();
    }
}
