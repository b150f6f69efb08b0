/*
 * Shows XAML-defined controls whose bindings resolve against the SetAppearanceTaskVM passed in.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetAppearanceTask {
	/// <summary>Interaction logic for SetAppearanceTaskView.xaml</summary>
	public partial class SetAppearanceTaskView : UserControl {
		public SetAppearanceTaskView(SetAppearanceTaskVM viewModel) {
			// Set before InitializeComponent, so bindings created while loading the XAML already
			// have their source.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
