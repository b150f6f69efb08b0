/*
 * Code-behind for the Report drawing formats settings view; the view model becomes the DataContext
 * before InitializeComponent loads the XAML, so bindings find it immediately.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportDrawingFormatsTask
{
    /// <summary>
    /// Interaction logic for ReportDrawingFormatsTaskView.xaml
    /// </summary>
    public partial class ReportDrawingFormatsTaskView : UserControl
    {
        public ReportDrawingFormatsTaskView(ReportDrawingFormatsTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
