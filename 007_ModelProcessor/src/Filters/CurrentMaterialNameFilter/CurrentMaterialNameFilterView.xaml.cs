/*
 * Builds a WPF user control bound to the CurrentMaterialNameFilterVM passed in; DataContext is set
 * before InitializeComponent so bindings find it.
 */
using System.Windows.Controls;
using ModelProcessor.Filters.CurrentMaterialNameFilter;

namespace ModelProcessor.Filters.CurrentMaterialNameFilter {
	/// <summary>
	/// Interaction logic for CurrentMaterialNameFilterView.xaml
	/// </summary>
	public partial class CurrentMaterialNameFilterView : UserControl {
		public CurrentMaterialNameFilterView(CurrentMaterialNameFilterVM viewModel) {
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
