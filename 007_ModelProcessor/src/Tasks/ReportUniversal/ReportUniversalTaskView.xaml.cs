/*
 * Code-behind for a task settings view: the given view model becomes the data context before the
 * XAML loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportUniversal;

/// <summary>
/// Interaction logic for ReportUniversalTaskView.xaml
/// </summary>
public partial class ReportUniversalTaskView : UserControl {
    public ReportUniversalTaskView(ReportUniversalTaskVM viewModel) {
        DataContext = viewModel;
        InitializeComponent();
    }

}
