/*
 * Hosts the settings view for the current combined view name filter, binding the XAML to the
 * supplied view model.
 */
using System.Windows.Controls;


#nullable enable
namespace ModelProcessor.Filters.NameOfCurrentCombinedViewFilter;

/// <summary>
/// Interaction logic for NameOfCurrentCombinedViewView.xaml
/// </summary>
public partial class NameOfCurrentCombinedViewView : UserControl {
	public NameOfCurrentCombinedViewView(NameOfCurrentCombinedViewVM viewModel) {
		DataContext = viewModel;
		InitializeComponent();
	}
}
