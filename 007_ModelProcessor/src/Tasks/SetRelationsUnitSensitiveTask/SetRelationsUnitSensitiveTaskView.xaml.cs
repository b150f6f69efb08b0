/*
 * Builds the view for this task, bound to the view model it is given.
 */
namespace ModelProcessor.Tasks.SetRelationsUnitSensitiveTask;

/// <summary>
/// Interaction logic for SetRelationsUnitSensitiveTask.xaml
/// </summary>
public partial class SetRelationsUnitSensitiveTaskView
{
    public SetRelationsUnitSensitiveTaskView(SetRelationsUnitSensitiveTaskVM viewModel)
    {
        // Set first so that bindings resolve as soon as the XAML loads.
        DataContext = viewModel;
        InitializeComponent();
    }
}
