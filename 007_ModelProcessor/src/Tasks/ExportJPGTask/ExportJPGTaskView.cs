/*
 * Builds the view's components, then binds the view model as data context, throwing
 * ArgumentNullException when it is null.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportJPGTask;

public partial class ExportJPGTaskView : UserControl
{
	public ExportJPGTaskView(ExportJPGTaskVM vm)
	{
		InitializeComponent();
		this.DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
	}
}
