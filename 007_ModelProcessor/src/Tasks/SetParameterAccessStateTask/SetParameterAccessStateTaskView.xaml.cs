/*
 * Code-behind that connects the parameter access state task view to the view model passed in at
 * construction.
 */
namespace ModelProcessor.Tasks.SetParameterAccessStateTask
{
	/// <summary>
	/// Interaction logic for SetParameterAccessStateTaskView.xaml
	/// </summary>
	public partial class SetParameterAccessStateTaskView
	{
		public SetParameterAccessStateTaskView(SetParameterAccessStateTaskVM viewModel)
		{
			// The view model is assigned before InitializeComponent, so bindings created while the
			// XAML loads already find it.
			DataContext = viewModel;
			InitializeComponent();
		}
	}
}
