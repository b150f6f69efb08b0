namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for AllSheetsView.xaml
/// </summary>
public partial class AllSheetsView : System.Windows.Controls.UserControl {
	public AllSheetsView(AllSheetsVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
