using System.Windows.Controls;

namespace ModelProcessor.Tasks.MoveSymbolTask
{
  /// <summary>
  /// Interaction logic for MoveSymbolTaskView.xaml
  /// </summary>
  public partial class MoveSymbolTaskView : UserControl
  {
    /// <summary>
    /// Initializes an instance of this view
    /// </summary>
    /// <param name="viewModel">The view model</param>
    public MoveSymbolTaskView(MoveSymbolTaskVM viewModel)
    {
      // The data context is set before InitializeComponent, so bindings resolve against the view
      // model from the start.
      this.DataContext = viewModel;
      InitializeComponent();
    }
  }
}
