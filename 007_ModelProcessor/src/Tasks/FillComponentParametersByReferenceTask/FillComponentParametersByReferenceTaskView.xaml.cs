using System.Windows.Controls;

namespace ModelProcessor.Tasks.FillComponentParametersByReferenceTask
{
  /// <summary>
  /// Interaction logic for FillComponentParametersByReferenceTaskView.xaml
  /// </summary>
  public partial class FillComponentParametersByReferenceTaskView : UserControl
  {
    /// <summary>
    /// Initializes an instance of this view
    /// </summary>
    /// <param name="viewModel">The view model</param>
    public FillComponentParametersByReferenceTaskView(FillComponentParametersByReferenceTaskVM viewModel)
    {
      // The data context is set before InitializeComponent, so bindings resolve against the view
      // model from the start.
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
