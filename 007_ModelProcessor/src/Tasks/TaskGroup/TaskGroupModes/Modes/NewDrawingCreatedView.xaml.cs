/*
 * Shows the settings of a NewDrawingCreatedVM, which becomes the DataContext before the XAML is
 * loaded.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for NewDrawingCreatedView.xaml
/// </summary>
public partial class NewDrawingCreatedView : System.Windows.Controls.UserControl {
	public NewDrawingCreatedView(NewDrawingCreatedVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
