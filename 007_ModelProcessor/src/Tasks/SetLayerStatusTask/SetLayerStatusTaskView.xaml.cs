namespace ModelProcessor.Tasks.SetLayerStatusTask
{
	/// <summary>
	/// Interaction logic for SetLayerStatusTaskView.xaml
	/// </summary>
	public partial class SetLayerStatusTaskView
	{
		public SetLayerStatusTaskView(SetLayerStatusTaskVM viewModel)
		{
			// The view model is set before InitializeComponent so bindings resolve on load.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
