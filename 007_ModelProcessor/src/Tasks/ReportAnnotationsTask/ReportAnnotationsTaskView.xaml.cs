/*
 * Code-behind for the Report annotations settings view; the view model becomes the DataContext
 * before InitializeComponent loads the XAML, so bindings see it from the start.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportAnnotationsTask
{
    /// <summary>
    /// Interaction logic for ReportAnnotationsTaskView.xaml
    /// </summary>
    public partial class ReportAnnotationsTaskView : UserControl
    {
        public ReportAnnotationsTaskView(ReportAnnotationsTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
