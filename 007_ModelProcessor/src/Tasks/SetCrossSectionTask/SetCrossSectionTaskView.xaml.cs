/*
 * Shows XAML-defined controls whose bindings resolve against the SetCrossSectionTaskVM passed in.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetCrossSectionTask {
	/// <summary>Interaction logic for SetCrossSectionTaskView.xaml</summary>
	public partial class SetCrossSectionTaskView : UserControl {
		public SetCrossSectionTaskView(SetCrossSectionTaskVM viewModel) {
			// Set ahead of InitializeComponent, so XAML bindings already see the view model when
			// it builds them.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
