namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for OtherModelView.xaml
/// </summary>
public partial class OtherModelView : System.Windows.Controls.UserControl {
	public OtherModelView(OtherModelVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
