/*
 * Binds the explode state task's settings control to its view model before InitializeComponent
 * loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetExplodeStateTask;

/// <summary>
/// Interaction logic for SetExplodeStateTaskView.xaml
/// </summary>
public partial class SetExplodeStateTaskView : UserControl
{
  public SetExplodeStateTaskView(SetExplodeStateTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
