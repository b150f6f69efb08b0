/*
 * Settings view for the backup task; the constructor sets the view model as DataContext before
 * InitializeComponent builds the XAML.
 */
namespace ModelProcessor.Tasks.BackupModelTask
{
    /// <summary>
    /// Interaktionslogik für BackupModelTaskView.xaml
    /// </summary>
    public partial class BackupModelTaskView
    {
        public BackupModelTaskView(BackupModelTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
