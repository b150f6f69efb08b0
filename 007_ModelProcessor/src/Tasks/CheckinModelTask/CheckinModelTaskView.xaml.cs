using System.Windows.Controls;

namespace ModelProcessor.Tasks.CheckinModelTask
{
    /// <summary>
    /// Interaction logic for CheckinModelView.xaml
    /// </summary>
    public partial class CheckinModelTaskView : UserControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public CheckinModelTaskView(CheckinModelTaskVM viewModel)
        {
            // DataContext is set before InitializeComponent so bindings resolve at load.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
