
/*
 * Code-behind for the cross-section task view; it binds to the given view model.
 */
namespace ModelProcessor.Tasks.DeleteCrossSectionTask
{
    public partial class DeleteCrossSectionTaskView
    {
        public DeleteCrossSectionTaskView( DeleteCrossSectionTaskVM viewModel )
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
