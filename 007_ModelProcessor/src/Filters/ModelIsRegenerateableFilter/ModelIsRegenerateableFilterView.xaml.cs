/*
 * Hosts the regenerateable filter's settings view; the view model becomes DataContext before
 * InitializeComponent, so bindings find it when the XAML loads.
 */
using System.Windows.Controls;


#nullable enable
namespace ModelProcessor.Filters.ModelIsRegenerateableFilter;

/// <summary>
/// Interaction logic for ModelIsRegenerateableFilterView.xaml
/// </summary>
public partial class ModelIsRegenerateableFilterView : UserControl {
	public ModelIsRegenerateableFilterView(ModelIsRegenerateableFilterVM viewModel) {
		DataContext = viewModel;
		InitializeComponent();
	}
}
