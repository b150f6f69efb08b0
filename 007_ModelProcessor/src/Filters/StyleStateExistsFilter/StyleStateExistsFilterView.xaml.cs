/*
 * Code-behind that binds the style state filter settings view to its view model, setting the data
 * context before the XAML loads.
 */
namespace ModelProcessor.Filters.StyleStateExistsFilter;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for StyleStateExistsFilterView.xaml
/// </summary>
public partial class StyleStateExistsFilterView : UserControl {
  public StyleStateExistsFilterView(StyleStateExistsFilterVM viewModel) {
    DataContext = viewModel;
    InitializeComponent();
  }
}
