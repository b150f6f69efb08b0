/*
 * Binds this task's settings control to its view model by assigning the data context before
 * InitializeComponent loads the XAML content.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetCurrentDrawingModel;

/// <summary>
/// Interaction logic for SetCurrentDrawingModelTaskView.xaml
/// </summary>
public partial class SetCurrentDrawingModelTaskView : UserControl
{
  public SetCurrentDrawingModelTaskView( SetCurrentDrawingModelTaskVM viewModel )
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
