/*
 * Code-behind that binds the tolerance filter settings view to its view model, assigning the data
 * context before InitializeComponent loads the XAML.
 */
namespace ModelProcessor.Filters.SolidHasToleranceFilter;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for SolidHasToleranceFilterView.xaml
/// </summary>
public partial class SolidHasToleranceFilterView : UserControl {
  public SolidHasToleranceFilterView(SolidHasToleranceFilterVM viewModel) {
    DataContext = viewModel;
    InitializeComponent();
  }
}
