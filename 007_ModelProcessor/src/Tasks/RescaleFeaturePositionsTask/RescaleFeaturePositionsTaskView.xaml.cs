/*
 * Code-behind for a task settings view: the supplied view model becomes the data context before
 * InitializeComponent loads the XAML bindings.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RescaleFeaturePositionsTask;

/// <summary>
/// Interaction logic for RescaleFeaturePositionsTaskView.xaml
/// </summary>
public partial class RescaleFeaturePositionsTaskView : UserControl {
    public RescaleFeaturePositionsTaskView(RescaleFeaturePositionsTaskVM viewModel) {
        DataContext = viewModel;
        InitializeComponent();
    }
}
