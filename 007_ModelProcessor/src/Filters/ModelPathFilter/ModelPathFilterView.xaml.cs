/*
 * Hosts the model path filter's settings view, binding its XAML to the view model passed into the
 * constructor.
 */
using System.Windows.Controls;


#nullable enable
namespace ModelProcessor.Filters.ModelPathFilter;

/// <summary>
/// Interaction logic for ModelPathFilterView.xaml
/// </summary>
public partial class ModelPathFilterView : UserControl {
	public ModelPathFilterView(ModelPathFilterVM viewModel) {
		DataContext = viewModel;
		InitializeComponent();
	}
}
