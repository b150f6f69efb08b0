using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameParameterTask;

/// <summary>
/// Settings view of <see cref="RenameParameterTaskVM"/>: the rename operations; a row is removed
/// with the Delete key.
/// </summary>
public partial class RenameParameterTaskView : UserControl
{
	public RenameParameterTaskView(RenameParameterTaskVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}

	private void AddRenameOp_OnClick(object sender, RoutedEventArgs e)
	{
		((RenameParameterTaskVM)DataContext).RenameOps.Add(new ParameterRenameOpVM(new ParameterRenameOpDM()));
	}
}
