/*
 * XAML view whose constructor takes its view model and makes it the data context.
 */
namespace ModelProcessor.Tasks.AddExplodeStateTask;

/// <summary>
///     Logique d'interaction pour AddExplodeStateTaskView.xaml
/// </summary>
public partial class AddExplodeStateTaskView
{
    public AddExplodeStateTaskView(AddExplodeStateTaskVM viewModel)
    {
        // Assigned before InitializeComponent, so the controls created there inherit this data
        // context from the start.
        DataContext = viewModel;

        InitializeComponent();
    }
}
