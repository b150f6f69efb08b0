using System.Windows.Controls;

namespace ModelProcessor.Tasks.MoveNoteTask
{
  /// <summary>
  /// Interaction logic for MoveNoteTaskView.xaml
  /// </summary>
  public partial class MoveNoteTaskView : UserControl
  {
    /// <summary>
    /// Initializes an instance of this view
    /// </summary>
    /// <param name="viewModel">The view model</param>
    public MoveNoteTaskView(MoveNoteTaskVM viewModel)
    {
      // The data context is set before InitializeComponent, so bindings resolve against the view
      // model.
      this.DataContext = viewModel;
      InitializeComponent();
    }
  }
}
