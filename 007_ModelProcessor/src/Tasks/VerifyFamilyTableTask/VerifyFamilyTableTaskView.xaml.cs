/*
 * A WPF control for the family-table verify task; the constructor sets the given view model as its
 * DataContext before loading the XAML.
 */
namespace ModelProcessor.Tasks.VerifyFamilyTableTask
{
    /// <summary>
    /// Interaction logic for VerifyFamilyTableTaskView.xaml
    /// </summary>
    public partial class VerifyFamilyTableTaskView : System.Windows.Controls.UserControl
    {
        public VerifyFamilyTableTaskView(VerifyFamilyTableTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
