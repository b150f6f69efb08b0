namespace ModelProcessor.Tasks.SetToleranceTask;

/// <summary>
/// Interaction logic for SetToleranceTaskView.xaml
/// </summary>
public partial class SetToleranceTaskView
{
    public SetToleranceTaskView(SetToleranceTaskVM viewModel)
    {
        // DataContext is set before InitializeComponent so bindings resolve against the view model
        // when the XAML loads.
        DataContext = viewModel;
        InitializeComponent();
    }
}
