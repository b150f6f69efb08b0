namespace ModelProcessor.Tasks.SetModelOptionsDtlTask
{
	/// <summary>
	/// Interaction logic for SetModelOptionsDtlView.xaml
	/// </summary>
	public partial class SetModelOptionsDtlView
	{
		public SetModelOptionsDtlView(SetModelOptionsDtlVM viewModel)
		{
			// The view model must be assigned before InitializeComponent so bindings resolve on
			// load.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
