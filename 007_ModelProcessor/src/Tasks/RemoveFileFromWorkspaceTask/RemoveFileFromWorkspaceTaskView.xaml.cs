/*
 * Code-behind for the workspace-removal settings view, bound to the view model it receives.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RemoveFileFromWorkspaceTask
{
    /// <summary>
    /// Interaction logic for RemoveFileFromWorkspaceView.xaml
    /// </summary>
    public partial class RemoveFileFromWorkspaceTaskView : UserControl
    {
        public RemoveFileFromWorkspaceTaskView( RemoveFileFromWorkspaceTaskVM viewModel )
        {
            // Set before InitializeComponent, so bindings see the view model from creation.
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
