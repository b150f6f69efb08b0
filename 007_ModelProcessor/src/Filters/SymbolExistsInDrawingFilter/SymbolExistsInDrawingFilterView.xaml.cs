/*
 * Code-behind that binds the symbol-in-drawing filter settings view to its view model, setting the
 * data context before InitializeComponent loads the XAML.
 */
namespace ModelProcessor.Filters.SymbolExistsInDrawingFilter;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for SymbolExistsInDrawingFilterView.xaml
/// </summary>
public partial class SymbolExistsInDrawingFilterView : UserControl {
  public SymbolExistsInDrawingFilterView(SymbolExistsInDrawingFilterVM viewModel) {
    DataContext = viewModel;
    InitializeComponent();
  }
}
