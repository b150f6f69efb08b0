/*
 * Sets the view model as DataContext before the markup is built.
 */
namespace ModelProcessor.Tasks.DeleteTableTask;

public partial class DeleteTableTaskView
{
	public DeleteTableTaskView(DeleteTableTaskVM vm)
	{
		DataContext = vm;
		InitializeComponent();
	}
}
