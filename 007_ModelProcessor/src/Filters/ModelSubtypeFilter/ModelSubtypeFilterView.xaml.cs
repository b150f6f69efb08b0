/*
 * Hosts the model subtype filter's settings view, with the constructor's view model as DataContext
 * for the XAML bindings.
 */
using System.Windows.Controls;


#nullable enable
namespace ModelProcessor.Filters.ModelSubtypeFilter;

/// <summary>
/// Interaction logic for ModelSubtypeFilterView.xaml
/// </summary>
public partial class ModelSubtypeFilterView : UserControl {
	public ModelSubtypeFilterView(ModelSubtypeFilterVM viewModel) {
		DataContext = viewModel;
		InitializeComponent();
	}
}
