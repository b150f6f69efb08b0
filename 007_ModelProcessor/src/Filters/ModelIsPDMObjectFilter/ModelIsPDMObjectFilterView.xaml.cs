/*
 * Hosts the PDM-object filter's settings view, setting the supplied view model as DataContext
 * before the XAML loads.
 */
using System.Windows.Controls;


#nullable enable
namespace ModelProcessor.Filters.ModelIsPDMObjectFilter;

/// <summary>
/// Interaction logic for ModelIsPDMObjectFilterView.xaml
/// </summary>
public partial class ModelIsPDMObjectFilterView : UserControl {
	public ModelIsPDMObjectFilterView(ModelIsPDMObjectFilterVM viewModel) {
		DataContext = viewModel;
		InitializeComponent();
	}
}
