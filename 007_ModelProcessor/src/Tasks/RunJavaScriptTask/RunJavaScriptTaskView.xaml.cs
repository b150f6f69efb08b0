/*
 * Hosts the editor view for the JavaScript task and binds it to the view model it is given.
 */
using System.Windows.Controls;


namespace ModelProcessor.Tasks.RunJavaScriptTask
{
    public partial class RunJavaScriptTaskView : UserControl
    {
        public RunJavaScriptTaskView( RunJavaScriptTaskVM viewModel )
        {
            // DataContext is set before InitializeComponent so XAML bindings resolve against the
            // view model as they are created.
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
