/*
 * WPF user control whose XAML bindings all resolve against the view model handed to its
 * constructor.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteProProgramInputLinesTask {
	public partial class DeleteProProgramInputLinesTaskView : UserControl {
		public DeleteProProgramInputLinesTaskView(DeleteProProgramInputLinesTaskVM viewModel) {
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
