namespace ModelProcessor.Tasks.SetLayerStateTask
{
	/// <summary>
	/// Interaction logic for SetLayerStateTaskView.xaml
	/// </summary>
	public partial class SetLayerStateTaskView
	{
		public SetLayerStateTaskView(SetLayerStateTaskVM viewModel)
		{
			// The view model is set before InitializeComponent so bindings resolve on load.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
