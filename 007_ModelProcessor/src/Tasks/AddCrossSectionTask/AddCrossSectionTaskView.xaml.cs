/*
 * XAML view whose constructor takes its view model and makes it the data context.
 */
namespace ModelProcessor.Tasks.AddCrossSectionTask;

/// <summary>
///     Logique d'interaction pour AddCrossSectionTaskView.xaml
/// </summary>
public partial class AddCrossSectionTaskView
{
    public AddCrossSectionTaskView(AddCrossSectionTaskVM viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
