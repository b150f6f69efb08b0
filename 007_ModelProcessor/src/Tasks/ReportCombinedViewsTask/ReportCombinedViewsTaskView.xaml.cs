/*
 * Code-behind for a WPF user control that binds an optional view model and then loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportCombinedViewsTask
{
    /// <summary>
    /// Interaction logic for ReportCombinedViewsTaskView.xaml
    /// </summary>
    public partial class ReportCombinedViewsTaskView : UserControl
    {
        public ReportCombinedViewsTaskView(ReportCombinedViewsTaskVM? viewModel)
        {
            // The DataContext is set before InitializeComponent and is not checked for null.
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
