/*
 * WPF settings control for the file-name filter.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.ModelFileNameFilter
{
  public partial class ModelFileNameFilterView : UserControl
  {
    public ModelFileNameFilterView(ModelFileNameFilterVM viewModel)
    {
      // The view model becomes the DataContext before the XAML loads.
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
