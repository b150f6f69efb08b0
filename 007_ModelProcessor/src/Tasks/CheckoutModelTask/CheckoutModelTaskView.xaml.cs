using System.Windows.Controls;

namespace ModelProcessor.Tasks.CheckoutModelTask
{
    /// <summary>
    /// Interaction logic for CheckoutModelTaskView.xaml
    /// </summary>
    public partial class CheckoutModelTaskView : UserControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public CheckoutModelTaskView(CheckoutModelTaskVM viewModel)
        {
            // DataContext is set before InitializeComponent so bindings resolve at load.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
