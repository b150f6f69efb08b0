/*
 * Shows XAML-defined controls whose bindings resolve against the SetCombinedStateTaskVM passed in.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetCombinedStateTask {
	/// <summary>Interaction logic for SetCombinedStateTaskView.xaml</summary>
	public partial class SetCombinedStateTaskView : UserControl {
		public SetCombinedStateTaskView(SetCombinedStateTaskVM viewModel) {
			// Assigned first, so bindings that InitializeComponent creates find the view model
			// straight away.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
