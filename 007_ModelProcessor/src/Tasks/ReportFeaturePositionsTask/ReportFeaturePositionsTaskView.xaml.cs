/*
 * Code-behind for the Report feature positions settings view; the view model becomes the
 * DataContext before InitializeComponent loads the XAML, so bindings see it from the start.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportFeaturePositionsTask
{
    /// <summary>
    /// Interaction logic for ReportFeaturePositionsTaskView.xaml
    /// </summary>
    public partial class ReportFeaturePositionsTaskView : UserControl
    {
        public ReportFeaturePositionsTaskView(ReportFeaturePositionsTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
