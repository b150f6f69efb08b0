/*
 * XAML view bound to the feature-relations view model passed to its constructor.
 */
namespace ModelProcessor.Tasks.AddFeatureRelationsTask;

public partial class AddFeatureRelationsTaskView
{
    public AddFeatureRelationsTaskView(AddFeatureRelationsTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
