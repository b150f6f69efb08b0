using System.Windows.Controls;

namespace ModelProcessor.Tasks.RemoveFeatureTask;

/// <summary>
/// Interaction logic for <see cref="RemoveFeatureTaskView"/>.
/// </summary>
public partial class RemoveFeatureTaskView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RemoveFeatureTaskView"/> class.
    /// </summary>
    /// <param name="viewModel">The associated view-model.</param>
    public RemoveFeatureTaskView(RemoveFeatureTaskVM viewModel)
    {
        // The view-model is assigned before InitializeComponent so that bindings created from the
        // XAML already find it as their source.
        DataContext = viewModel;
        InitializeComponent();
    }
}
