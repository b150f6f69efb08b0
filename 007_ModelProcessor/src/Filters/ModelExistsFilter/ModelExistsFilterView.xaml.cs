/*
 * WPF settings control whose bindings use the filter view model passed in.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.ModelExistsFilter
{
  public partial class ModelExistsFilterView : UserControl
  {
    public ModelExistsFilterView(ModelExistsFilterVM viewModel)
    {
      // Set before InitializeComponent, so XAML bindings find the view model as they are created.
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
