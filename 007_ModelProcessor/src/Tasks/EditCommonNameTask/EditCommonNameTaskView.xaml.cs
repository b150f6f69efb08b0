namespace ModelProcessor.Tasks.EditCommonNameTask;

/// <summary>
/// Interaction logic for EditCommonNameTaskView.xaml
/// </summary>
public partial class EditCommonNameTaskView
{
	public EditCommonNameTaskView(EditCommonNameTaskVM viewModel)
	{
		// The view model is bound before the markup loads.
		DataContext = viewModel;
		InitializeComponent();
	}
}
