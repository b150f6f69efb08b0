/*
 * Settings view for a panel, bound to its view model, that handles three mouse events. It opens
 * the add-node menu at its button, toggles a list item's expansion on double-click, and marks
 * other double-clicks handled.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

public partial class UserInputDialogPanelView : UserControl
{
	public UserInputDialogPanelView(UserInputDialogPanelVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}

	private void OpenAddNodeContextMenu(object sender, System.Windows.RoutedEventArgs e)
	{
		if (sender is Button button)
		{
			// open context menu
			ContextMenu cm = button.ContextMenu!;
			// Anchors the menu to the clicked button so it opens beside it.
			cm.PlacementTarget = button;
			cm.IsOpen = true;
			e.Handled = true;
		}
	}

	private void DoubleClickExpandCollapse(object sender, MouseButtonEventArgs e)
	{
		if (sender is ListViewItem lvi)
		{
			// Items whose content is not an element view model are left unhandled, so the
			// double-click keeps routing.
			if (lvi.Content is AbsUserInputDialogElementVM item)
			{
				item.IsExpanded = !item.IsExpanded;
				e.Handled = true;
			}
		}
	}

	private void IgnoreDoubleClick(object sender, MouseButtonEventArgs e)
	{
		e.Handled = true;
	}
}
