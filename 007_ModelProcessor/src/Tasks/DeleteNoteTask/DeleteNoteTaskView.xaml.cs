/*
 * Settings view for the note-deleting task, bound to the view model it receives.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteNoteTask;
/// <summary>
///     Interaktionslogik für DeleteNoteTaskView.xaml
/// </summary>
public partial class DeleteNoteTaskView : UserControl
{
	public DeleteNoteTaskView(DeleteNoteTaskVM viewModel)
	{
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
