using System.Windows.Controls;

namespace ModelProcessor.Tasks.MoveTableTask;

/// <summary>
/// Interaction logic for <see cref="MoveTableTaskView"/>.
/// </summary>
public partial class MoveTableTaskView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MoveTableTaskView"/> class.
    /// </summary>
    /// <param name="vm">The associated view-model.</param>
    public MoveTableTaskView(MoveTableTaskVM vm)
    {
        // The view-model is assigned before InitializeComponent so that the table grid binds to it
        // when it is created.
        DataContext = vm;
        InitializeComponent();
    }
}
