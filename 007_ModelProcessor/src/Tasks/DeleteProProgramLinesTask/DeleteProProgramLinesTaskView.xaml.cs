/*
 * WPF control bound to the supplied view model, which is assigned before its XAML components load.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteProProgramLinesTask {
	public partial class DeleteProProgramLinesTaskView : UserControl {
		public DeleteProProgramLinesTaskView(DeleteProProgramLinesTaskVM viewModel) {
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
