using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportDrawingDataTask
{
    /// <summary>
    /// Interaction logic for ReportDrawingDataTaskView.xaml
    /// </summary>
    public partial class ReportDrawingDataTaskView : UserControl
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="viewModel">The view model</param>
        public ReportDrawingDataTaskView( ReportDrawingDataTaskVM viewModel )
        {
            // DataContext is set before InitializeComponent, so the XAML bindings find the view
            // model while the view is being built.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
