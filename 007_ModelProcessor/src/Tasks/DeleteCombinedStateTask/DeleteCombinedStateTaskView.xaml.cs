
/*
 * Code-behind for the combined-state task view, binding it to the given view model.
 */
namespace ModelProcessor.Tasks.DeleteCombinedStateTask
{
    public partial class DeleteCombinedStateTaskView
    {
        public DeleteCombinedStateTaskView( DeleteCombinedStateTaskVM viewModel )
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
