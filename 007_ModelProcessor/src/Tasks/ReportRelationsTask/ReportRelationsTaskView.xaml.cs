/*
 * Code-behind for a task settings view: the view model passed to the constructor becomes the data
 * context before the XAML loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportRelationsTask;

/// <summary>
/// Interaction logic for ReportRelationsTaskView.xaml
/// </summary>
public partial class ReportRelationsTaskView : UserControl {
    public ReportRelationsTaskView(ReportRelationsTaskVM viewModel) {
        DataContext = viewModel;
        InitializeComponent();
    }
}
