namespace ModelProcessor.Tasks.SetStyleTask;

/// <summary>
/// Interaction logic for SetStyleTaskView.xaml
/// </summary>
public partial class SetStyleTaskView
{
    public SetStyleTaskView(SetStyleTaskVM viewModel)
    {
        // DataContext is assigned first so bindings created by InitializeComponent see the view
        // model.
        DataContext = viewModel;
        InitializeComponent();
    }
}
