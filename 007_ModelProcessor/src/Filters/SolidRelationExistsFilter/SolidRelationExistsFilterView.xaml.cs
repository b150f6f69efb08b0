/*
 * Code-behind that binds the solid relation filter settings view to its view model, setting the
 * data context before InitializeComponent loads the XAML.
 */
namespace ModelProcessor.Filters.SolidRelationExistsFilter;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for SolidRelationExistsFilterView.xaml
/// </summary>
public partial class SolidRelationExistsFilterView : UserControl {
  public SolidRelationExistsFilterView(SolidRelationExistsFilterVM viewModel) {
    DataContext = viewModel;
    InitializeComponent();
  }
}
