
/*
 * Code-behind for the explode-state task view; it binds to the given view model.
 */
namespace ModelProcessor.Tasks.DeleteExplodeStateTask
{
    public partial class DeleteExplodeStateTaskView
    {
        public DeleteExplodeStateTaskView( DeleteExplodeStateTaskVM viewModel )
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
