/*
 * WPF user control showing the supplied view model through its XAML bindings.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteSimpRepTask {
	public partial class DeleteSimpRepTaskView : UserControl {
		public DeleteSimpRepTaskView(DeleteSimpRepTaskVM viewModel) {
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
