/*
 * WPF settings control for the feature filter.
 */
using System.Windows.Controls;

namespace ModelProcessor.Filters.ModelHasFeatureFilter
{
  public partial class ModelHasFeatureFilterView : UserControl
  {
    public ModelHasFeatureFilterView(ModelHasFeatureFilterVM viewModel)
    {
      // The view model becomes the DataContext before the XAML loads.
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
