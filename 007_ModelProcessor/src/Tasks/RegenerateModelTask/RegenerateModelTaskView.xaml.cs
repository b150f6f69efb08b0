using System.Windows.Controls;

namespace ModelProcessor.Tasks.RegenerateModelTask;

/// <summary>
/// Interaction logic for <see cref="RegenerateModelTaskView"/>.
/// </summary>
public partial class RegenerateModelTaskView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RegenerateModelTaskView"/> class.
    /// </summary>
    /// <param name="viewModel">The associated view-model.</param>
    public RegenerateModelTaskView(RegenerateModelTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
