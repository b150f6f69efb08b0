/*
 * Shows XAML-defined controls whose bindings resolve against the SetConfigOptionsTaskVM passed in.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetConfigOptionsTask {
	/// <summary>Interaction logic for SetConfigOptionsTaskView.xaml</summary>
	public partial class SetConfigOptionsTaskView : UserControl {
		public SetConfigOptionsTaskView(SetConfigOptionsTaskVM viewModel) {
			// Assigned before InitializeComponent, so bindings declared in the XAML have their
			// source as soon as they exist.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
