/*
 * Code-behind for the Report drawing tables settings view; the view model is made the DataContext
 * before InitializeComponent loads the XAML.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportDrawingTablesTask
{
    /// <summary>
    /// Interaction logic for ReportDrawingTablesTaskView.xaml
    /// </summary>
    public partial class ReportDrawingTablesTaskView : UserControl
    {
        public ReportDrawingTablesTaskView(ReportDrawingTablesTaskVM vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
