/*
 * Settings view for the symbol-deleting task, bound to the view model it receives.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteSymbolTask;
/// <summary>
///     Interaktionslogik für DeleteSymbolTaskView.xaml
/// </summary>
public partial class DeleteSymbolTaskView : UserControl
{
	public DeleteSymbolTaskView(DeleteSymbolTaskVM viewModel)
	{
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
