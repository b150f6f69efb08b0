/*
 * Code-behind that assigns the view model to DataContext before InitializeComponent loads the
 * XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetAllDimensionBounds;

public partial class SetAllDimensionBoundsTaskView : UserControl
{
  public SetAllDimensionBoundsTaskView(SetAllDimensionBoundsTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
