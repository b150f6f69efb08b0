/*
 * Code-behind for a WPF page that passes tree selection, expand/collapse, rename and batch-menu
 * actions from the view to its data context view model. A tree selection change stores the chosen
 * item on an AbsPageVM as the current node, and the expand and collapse handlers pass that stored
 * node to the tree root's commands, so the selection must be recorded before they act. Batch
 * actions need the data context to be a RunPageVM: a context-menu click sets the current batch
 * node and then refreshes the batch file list, and the refresh button repeats only the refresh
 * step.
 */
namespace ModelProcessor.Views
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using ModelProcessor.CommonSource.MPZViewModels;
    using ModelProcessor.ViewModels;
    using ModelProcessor.UI.Controls.ProjectTree;

    public partial class RunPage : UserControl
    {
        public RunPage()
        {
            InitializeComponent();
        }

        private void TreeViewItemSelectionChangedHandler(object sender, TreeViewItemSelectionChangedEventArgs e)
        {
            if (DataContext is AbsPageVM runpageVM)
            {
                runpageVM.CurrentSelectedTreeNode = e.SelectedItem;
            }
        }

        private void CanExpandAll(object sender, CanExecuteRoutedEventArgs e)
        {
            // Direct casts assume DataContext is an AbsPageVM; whether expanding is allowed is
            // left to the command's own rule, applied to the currently stored selection.
            e.CanExecute = ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.
                CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        private void OnExpandAll(object sender, ExecutedRoutedEventArgs e)
        {
            ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.
                Execute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        private void OnCollapseAll(object sender, ExecutedRoutedEventArgs e)
        {
            ((AbsPageVM)DataContext).ProjectTreeRootNodes.CollapseAllCommand.
                Execute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        private void CanCollapseAll(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ((AbsPageVM)DataContext).ProjectTreeRootNodes.CollapseAllCommand.
                CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        private void OnRename(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is AbsPageVM runpageVM)
            {
                // The rename is checked again here because the command can be executed even though
                // the view model's state may have changed since the last CanExecute query.
                if (runpageVM.CanRename() == true)
                {
                    runpageVM.Rename();
                }

                // The command is marked handled whenever a view model is present, even when
                // renaming is refused, so it does not route further.
                e.Handled = true;
            }
        }

        private void CanExecuteRename(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is AbsPageVM runpageVM)
            {
                // With no AbsPageVM, CanExecute keeps its default of false.
                e.CanExecute = runpageVM.CanRename();
            }
        }

        private void OnContextMenuClick(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem menuItem)
            {
                if (menuItem.DataContext is AbsMPZBatchItemVM selItem)
                {
                    if (DataContext is RunPageVM runpageVM)
                    {
                        runpageVM.CurrentSelectedBatchNode = selItem;
                        // The list update is invoked directly as a property-change handler, with
                        // this page as sender and a null property name.
                        runpageVM.UpdateBatchFileListForCurrentSelectedItem(this, new PropertyChangedEventArgs(null));
                    }
                }
            }
        }

        private void BatchButtonClick(object sender, RoutedEventArgs e)
        {
            if (sender is Button fileSelectButton)
            {
                // FindResource searches upward from the button and throws if the key is missing,
                // so the null check only catches a resource that is not a ContextMenu.
                ContextMenu contextMenu = fileSelectButton
                    .FindResource("BatchSelectPopup") as ContextMenu;

                if (contextMenu is not null)
                {
                    // The menu is opened by code on a normal click and anchored just below the
                    // button.
                    contextMenu.PlacementTarget = fileSelectButton;
                    contextMenu.Placement = PlacementMode.Bottom;
                    contextMenu.IsOpen = true;
                }
            }
        }

        private void BatchButtonRefreshClick(object sender, RoutedEventArgs e)
        {
            // The click is marked handled first, so it stops bubbling even when the data context
            // is not a RunPageVM.
            e.Handled = true;
            if (DataContext is RunPageVM runpageVM)
            {
                runpageVM.UpdateBatchFileListForCurrentSelectedItem(this, new PropertyChangedEventArgs(null));
            }
        }
    }
}
