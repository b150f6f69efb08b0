/*
 * Builds a WPF user control whose DataContext is the CurrentDrawingModelFilterVM passed in, set
 * before InitializeComponent so bindings resolve against it.
 */
using ModelProcessor.Filters.CurrentDrawingModelFilter;
using System.Windows.Controls;

namespace ModelProcessor.Filters.CurrentDrawingModelFilter {
	/// <summary>
	/// Interaction logic for CurrentDrawingModelFilterView.xaml
	/// </summary>
	public partial class CurrentDrawingModelFilterView : UserControl {
		public CurrentDrawingModelFilterView(CurrentDrawingModelFilterVM viewModel) {
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
