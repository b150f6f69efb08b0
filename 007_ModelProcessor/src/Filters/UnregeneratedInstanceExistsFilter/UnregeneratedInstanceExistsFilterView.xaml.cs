/*
 * Settings control for the unregenerated-instance filter. The DataContext is set before the XAML
 * loads, so bindings resolve immediately.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.UnregeneratedInstanceExistsFilter;

public partial class UnregeneratedInstanceExistsFilterView : UserControl
{
    public UnregeneratedInstanceExistsFilterView(UnregeneratedInstanceExistsFilterVM viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
