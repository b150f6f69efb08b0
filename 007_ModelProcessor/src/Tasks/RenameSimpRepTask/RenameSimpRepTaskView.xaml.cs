/*
 * Code-behind for the rename-simplified-representation task editor. It only sets the supplied view
 * model as the data context.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameSimpRepTask;

/// <summary>
/// Interaction logic for RenameSimpRepTaskView.xaml
/// </summary>
[SuppressMessage("ReSharper", "NotAccessedField.Local")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
[DesignTimeVisible(true)]
[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
public partial class RenameSimpRepTaskView : UserControl
{
	public RenameSimpRepTaskView(RenameSimpRepTaskVM viewModel)
	{
		// Assigned before InitializeComponent so bindings created while the XAML loads resolve
		// against this view model.
		this.DataContext = viewModel;
		this.InitializeComponent();
	}
}
