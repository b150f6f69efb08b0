/*
 * WPF user control that shows a ReportProProgramTaskVM by making it the data context of its
 * XAML-defined content.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportProProgramTask
{
    public partial class ReportProProgramTaskView : UserControl
    {
        public ReportProProgramTaskView(ReportProProgramTaskVM viewModel)
        {
            // Set before InitializeComponent, so XAML bindings already have the view model when
            // they are created.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
