/*
 * Binds the sheet scale task's settings control to its view model before InitializeComponent loads
 * the XAML content.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetCurrentSheetScale;

/// <summary>
/// Interaction logic for SetCurrentSheetScaleTaskView.xaml
/// </summary>
public partial class SetCurrentSheetScaleTaskView : UserControl
{
  public SetCurrentSheetScaleTaskView(SetCurrentSheetScaleTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
