/*
 * Code-behind that sets the view model as DataContext before loading the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetAccuracyTask;

public partial class SetAccuracyTaskView : UserControl
{
  public SetAccuracyTaskView(SetAccuracyTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
