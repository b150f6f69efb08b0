/*
 * Builds a WPF user control bound to the CurrentSheetSizeFilterVM passed in; DataContext is set
 * before InitializeComponent so bindings find it.
 */
using System.Windows.Controls;
using ModelProcessor.Filters.CurrentSheetSizeFilter;

namespace ModelProcessor.Filters.CurrentSheetSizeFilter {
	/// <summary>
	/// Interaction logic for CurrentSheetSizeFilterView.xaml
	/// </summary>
	public partial class CurrentSheetSizeFilterView : UserControl {
		public CurrentSheetSizeFilterView(CurrentSheetSizeFilterVM viewModel)  {
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
