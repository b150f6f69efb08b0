/*
 * Code-behind of the delete-parameter settings view; the given view model becomes DataContext
 * before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteParameterTask
{
  /// <summary>
  /// Interaction logic for DeleteParameterTaskView.xaml
  /// </summary>
  public partial class DeleteParameterTaskView : UserControl
  {
    public DeleteParameterTaskView(DeleteParameterTaskVM viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
