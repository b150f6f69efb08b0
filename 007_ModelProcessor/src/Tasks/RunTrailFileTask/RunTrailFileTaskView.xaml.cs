/*
 * Hosts the editor view for the trail file task, bound to the supplied view model.
 */
using System.Windows.Controls;


namespace ModelProcessor.Tasks.RunTrailFileTask
{
    public partial class RunTrailFileTaskView : UserControl
    {
        public RunTrailFileTaskView( RunTrailFileTaskVM viewModel )
        {
            // Set ahead of InitializeComponent so the XAML bindings attach to this view model.
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
