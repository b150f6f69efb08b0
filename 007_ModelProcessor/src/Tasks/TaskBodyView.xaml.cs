using System.Windows.Controls;

namespace ModelProcessor.Tasks;

/// <summary> Interaction logic for TaskBodyView.xaml </summary>
public partial class TaskBodyView : UserControl {

	/// <summary> Initializes new instance of <see cref="TaskBodyView"/> with specified view model. </summary>
	public TaskBodyView(TaskBodyVM viewModel) {
		// The DataContext is set before InitializeComponent so bindings created during loading
		// resolve against this view model.
		DataContext = viewModel;
		InitializeComponent();
	}

	private void LinkedFilterSelector_OnOpenFilterEditor(object sender, UI.Controls.LinkedFilterSelector.FilterEditorOpenedEventHandlerArgs args) {
		// The filter editor opens only when the selector's Tag holds a TaskPageVM; otherwise the
		// event is silently dropped.
		if (FilterSelector.Tag is ViewModels.TaskPageVM pvm) pvm.OpenFilterEditor(args.Filter);
	}
}
