namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for ForLoopView.xaml
/// </summary>
public partial class ForLoopView : System.Windows.Controls.UserControl {
	public ForLoopView(ForLoopVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
