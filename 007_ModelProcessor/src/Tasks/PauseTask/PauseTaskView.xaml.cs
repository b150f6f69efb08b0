using System.Windows.Controls;

namespace ModelProcessor.Tasks.PauseTask;

/// <summary>
/// Interaction logic for <see cref="PauseTaskView"/>.
/// </summary>
public partial class PauseTaskView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PauseTaskView"/> class.
    /// </summary>
    /// <param name="viewModel">The associated view-model.</param>
    public PauseTaskView(PauseTaskVM viewModel)
    {
        // The view-model is assigned before InitializeComponent so that the bindings for the wait
        // field resolve when the view is built.
        DataContext = viewModel;
        InitializeComponent();
    }
}
