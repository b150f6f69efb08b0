/*
 * Code-behind that binds the symbol-on-drawing filter settings view to its view model, setting the
 * data context before InitializeComponent loads the XAML.
 */
namespace ModelProcessor.Filters.SymbolExistsOnDrawingFilter;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for SymbolExistsOnDrawingFilterView.xaml
/// </summary>
public partial class SymbolExistsOnDrawingFilterView : UserControl {
  public SymbolExistsOnDrawingFilterView(SymbolExistsOnDrawingFilterVM viewModel) {
    DataContext = viewModel;
    InitializeComponent();
  }
}
