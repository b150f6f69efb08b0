/*
 * XAML view bound to the feature-parameter view model passed to its constructor.
 */
namespace ModelProcessor.Tasks.AddFeatureParameterTask;

public partial class AddFeatureParameterTaskView
{
    public AddFeatureParameterTaskView(AddFeatureParameterTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
