/*
 * Code-behind that binds the table filter settings view to its view model, setting the data
 * context before InitializeComponent loads the XAML.
 */
namespace ModelProcessor.Filters.TableOnDrawingFilter;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for TableOnDrawingFilterView.xaml
/// </summary>
public partial class TableOnDrawingFilterView : UserControl {
  public TableOnDrawingFilterView(TableOnDrawingFilterVM viewModel) {
    DataContext = viewModel;
    InitializeComponent();
  }
}
