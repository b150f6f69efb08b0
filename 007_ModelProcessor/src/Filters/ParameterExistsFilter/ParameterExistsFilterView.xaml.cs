/*
 * Hosts the parameter-exists filter's settings view, using the supplied view model as DataContext
 * for its XAML bindings.
 */
using System.Windows.Controls;


#nullable enable
namespace ModelProcessor.Filters.ParameterExistsFilter;

/// <summary>
/// Interaction logic for ParameterExistsFilterView.xaml
/// </summary>
public partial class ParameterExistsFilterView : UserControl {
	public ParameterExistsFilterView(ParameterExistsFilterVM viewModel) {
		DataContext = viewModel;
		InitializeComponent();
	}
}
