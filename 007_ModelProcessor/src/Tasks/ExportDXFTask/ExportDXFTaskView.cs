using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportDXFTask;

/// <summary>
/// A task's view is used to display a specialized UI for a task. This UI will appear in the window manager of ModelProcessor.
/// </summary>
public partial class ExportDXFTaskView : UserControl
{
	public ExportDXFTaskView(ExportDXFTaskVM vm)
	{
		// DataContext is set before InitializeComponent so bindings resolve against the view model
		// while the XAML loads.
		this.DataContext = vm;
		InitializeComponent();
	}
}
