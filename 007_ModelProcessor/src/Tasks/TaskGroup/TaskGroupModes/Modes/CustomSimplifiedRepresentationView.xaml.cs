/*
 * Shows the simplified-representation mode. The view model becomes DataContext before
 * InitializeComponent, so the bindings loaded from the XAML find it.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for CustomSimplifiedRepresentationView.xaml
/// </summary>
public partial class CustomSimplifiedRepresentationView : System.Windows.Controls.UserControl {
	public CustomSimplifiedRepresentationView(CustomSimplifiedRepresentationVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
