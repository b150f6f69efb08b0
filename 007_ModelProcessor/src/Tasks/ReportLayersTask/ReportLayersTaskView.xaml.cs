/*
 * Layer report settings control; the view model becomes DataContext before the XAML content loads.
 */
namespace ModelProcessor.Tasks.ReportLayersTask;
using System.Windows.Controls;


public partial class ReportLayersTaskView : UserControl
{
    public ReportLayersTaskView(ReportLayersTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
