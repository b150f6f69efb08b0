
/*
 * Code-behind for the family-table-instance task view, binding it to the supplied view model.
 */
namespace ModelProcessor.Tasks.DeleteFamilyTableInstanceTask
{
    public partial class DeleteFamilyTableInstanceTaskView
    {
        public DeleteFamilyTableInstanceTaskView( DeleteFamilyTableInstanceTaskVM vm )
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
