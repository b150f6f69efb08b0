using System.Windows.Controls;

namespace ModelProcessor.Tasks.MoveFileTask;

/// <summary>
/// Interaction logic for <see cref="MoveFileTaskView"/>.
/// </summary>
public partial class MoveFileTaskView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MoveFileTaskView"/> class.
    /// </summary>
    /// <param name="viewModel">The associated view-model.</param>
    public MoveFileTaskView(MoveFileTaskVM viewModel)
    {
        // The view-model is assigned before InitializeComponent so that bindings resolve as soon
        // as the view is built.
        DataContext = viewModel;
        InitializeComponent();
    }
}
