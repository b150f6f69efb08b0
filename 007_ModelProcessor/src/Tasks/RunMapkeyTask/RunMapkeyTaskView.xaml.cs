/*
 * Hosts the editor view for the mapkey task, bound to the view model passed in.
 */
using System.Windows.Controls;


namespace ModelProcessor.Tasks.RunMapkeyTask
{
    public partial class RunMapkeyTaskView : UserControl
    {
        public RunMapkeyTaskView( RunMapkeyTaskVM viewModel )
        {
            // Assigned before InitializeComponent so bindings see the view model from the start.
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
