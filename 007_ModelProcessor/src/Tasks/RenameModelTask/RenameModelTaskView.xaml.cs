/*
 * Code-behind for the rename-model task editor: the constructor takes the view model and makes it
 * the data context.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameModelTask;

/// <summary>
/// Interaction logic for RenameModelTaskView.xaml
/// </summary>
[SuppressMessage("ReSharper", "NotAccessedField.Local")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
[DesignTimeVisible(true)]
[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
public partial class RenameModelTaskView : UserControl
{
	public RenameModelTaskView(RenameModelTaskVM viewModel)
	{
		// Set before InitializeComponent so XAML bindings find the view model as soon as the
		// elements are created.
		this.DataContext = viewModel;
		this.InitializeComponent();
	}
}
