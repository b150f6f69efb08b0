/*
 * Code-behind that binds the view model before loading the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SaveModel;

public partial class SaveModelTaskView : UserControl
{
  public SaveModelTaskView(SaveModelTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
