/*
 * Code-behind that sets the given view model as DataContext before the XAML loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SaveConfigToUservariablesTask;

public partial class SaveConfigToUservariablesTaskView : UserControl
{
  public SaveConfigToUservariablesTaskView(SaveConfigToUservariablesTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
