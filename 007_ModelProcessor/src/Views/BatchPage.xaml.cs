/*
 * Code-behind for a WPF page that forwards routed command bindings (rename, expand and collapse
 * all, copy, paste, cut, delete, undo and redo) and tree selection changes to the view model held
 * in DataContext. Rename, expand, collapse and selection work with any AbsPageVM, while clipboard,
 * delete and undo handlers need a BatchPageVM. Most commands receive the view model's
 * CurrentSelectedTreeNode as their parameter. The page owns one clipboard service, hands it to the
 * view model on load or DataContext change, and withdraws it on unload, while toggling
 * IsActivePage.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.ProjectTree;
using ModelProcessor.ViewModels;

namespace ModelProcessor.Views;

/// <summary>
/// Interaction logic for BatchPage.xaml
/// </summary>
public partial class BatchPage
{
    /// <summary>
    /// Created once per page instance, so the same service is handed to each view model this page
    /// shows across load and unload cycles.
    /// </summary>
    private readonly IClipboardService _clipboardService;
    private readonly IClipboardMonitor _clipboardMonitor;

    public BatchPage()
    {
        InitializeComponent();
        _clipboardService = new ClipboardService();
        _clipboardMonitor = new ClipboardMonitor();
    }

    /// <summary>
    /// Handled is set whenever DataContext is an AbsPageVM, even if renaming is refused, which
    /// stops the routed command from bubbling further; with any other DataContext the event is left
    /// unhandled.
    /// </summary>
    private void OnRename(object sender, ExecutedRoutedEventArgs e)
    {
        if (DataContext is AbsPageVM vm)
        {
            if (vm.CanRename())
            {
                vm.Rename();
            }

            e.Handled = true;
        }
    }

    private void CanExpandAll(object sender, CanExecuteRoutedEventArgs e)
    {
        // Enablement is left to the root-node collection's own command, tested against the
        // currently selected node, the same parameter OnExpandAll later passes to Execute.
        e.CanExecute = ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
    }

    private void OnExpandAll(object sender, ExecutedRoutedEventArgs e)
    {
        ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.Execute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
    }

    private void OnCollapseAll(object sender, ExecutedRoutedEventArgs e)
    {
        ((AbsPageVM)DataContext).ProjectTreeRootNodes.CollapseAllCommand.Execute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
    }

    private void CanCollapseAll(object sender, CanExecuteRoutedEventArgs e)
    {
        // Mirrors CanExpandAll, so the collapse command's own rule for the selected node decides
        // enablement.
        e.CanExecute = ((AbsPageVM)DataContext).ProjectTreeRootNodes.CollapseAllCommand.CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
    }

    private void CanExecuteRename(object sender, CanExecuteRoutedEventArgs e)
    {
        // When DataContext is not an AbsPageVM, CanExecute is never assigned and keeps its default
        // of false.
        if (DataContext is AbsPageVM { } batchPageVm)
        {
            e.CanExecute = batchPageVm.CanRename();
        }
    }

    private void TreeViewItemSelectionChangedHandler(object sender, TreeViewItemSelectionChangedEventArgs e)
    {
        if (DataContext is AbsPageVM vm)
        {
            // The selected item is passed through as is, so a cleared selection reaches the view
            // model as null.
            TreeViewItemVM? node = null;

            if (e.SelectedItem is not null)
            {
                node = e.SelectedItem;
            }

            vm.UpdateSelectedSettingsNode(node);
        }
    }

    private void CopyCommand(object sender, ExecutedRoutedEventArgs e)
    {
        // The CanExecute test is repeated here, so Execute only runs when the copy command accepts
        // the current node.
        if (DataContext is BatchPageVM vm && vm.CopyBatchNodeCommand.CanExecute(vm.CurrentSelectedTreeNode))
        {
            vm.CopyBatchNodeCommand.Execute(vm.CurrentSelectedTreeNode);
        }
    }

    private void CanExecuteCopyCommand(object sender, CanExecuteRoutedEventArgs e)
    {
        if (DataContext is BatchPageVM vm)
        {
            e.CanExecute = vm.CopyBatchNodeCommand.CanExecute(vm.CurrentSelectedTreeNode);
        }
    }

    private void PasteCommand(object sender, ExecutedRoutedEventArgs e)
    {
        // Same guard as copy: paste runs only if the command accepts the currently selected node
        // as target.
        if (DataContext is BatchPageVM vm && vm.PasteBatchNodeCommand.CanExecute(vm.CurrentSelectedTreeNode))
        {
            vm.PasteBatchNodeCommand.Execute(vm.CurrentSelectedTreeNode);
        }
    }

    private void CanExecutePasteCommand(object sender, CanExecuteRoutedEventArgs e)
    {
        if (DataContext is BatchPageVM vm)
        {
            e.CanExecute = vm.PasteBatchNodeCommand.CanExecute(vm.CurrentSelectedTreeNode);
        }
    }

    private void DeleteCommand(object sender, ExecutedRoutedEventArgs e)
    {
        if (DataContext is BatchPageVM vm && vm.DeleteNodeCommand.CanExecute(vm.CurrentSelectedTreeNode))
        {
            vm.DeleteNodeCommand.Execute(vm.CurrentSelectedTreeNode);
        }
    }

    private void CanExecuteDeleteCommand(object sender, CanExecuteRoutedEventArgs e)
    {
        // Only ever sets true; in every other case CanExecute stays false.
        if (DataContext is BatchPageVM vm && vm.DeleteNodeCommand.CanExecute(vm.CurrentSelectedTreeNode))
        {
            e.CanExecute = true;
        }
    }

    private void CutCommand(object sender, ExecutedRoutedEventArgs e)
    {
        if (DataContext is BatchPageVM vm)
        {
            // Unlike copy, paste and delete, no CanExecute test is made before executing the cut
            // command.
            vm.CutNodeCommand.Execute(vm.CurrentSelectedTreeNode);
        }
    }

    private void CanExecuteCutCommand(object sender, CanExecuteRoutedEventArgs e)
    {
        if (DataContext is BatchPageVM vm)
        {
            e.CanExecute = vm.CutNodeCommand.CanExecute(vm.CurrentSelectedTreeNode);
        }
    }

    private void BatchPage_OnLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                vm.InitClipboardService(_clipboardService);
                vm.InitClipboardService(_clipboardService);
                vm.IsActivePage = true;

                // Send is the highest dispatcher priority, so this runs ahead of other queued work
                // and forces WPF to re-query CanExecute for all routed commands once the page is
                // loaded.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, () =>
                {
                    CommandManager.InvalidateRequerySuggested();
                    // The undo RelayCommand is only notified when undo is available, so controls
                    // bound to it refresh their enabled state.
                    if (vm.CanExecuteUndo())
                    {
                        (vm.OnUndoCommand as CommunityToolkit.Mvvm.Input.RelayCommand)?.NotifyCanExecuteChanged();
                    }
                });
            }
        }
    }

    private void BatchPage_OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                // Passing null withdraws the clipboard service, so the view model holds none while
                // the page is not shown.
                vm.InitClipboardService(null);
                vm.InitClipboardService(null);
                vm.IsActivePage = false;
            }
        }
    }

    private void BatchPage_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                // A view model assigned after loading still receives the clipboard service; the
                // previous view model is not cleared here.
                vm.InitClipboardService(_clipboardService);

                vm.InitClipboardService(_clipboardService);
            }
        }
    }

    private void OnUndo(object sender, ExecutedRoutedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                // The view model itself is the command parameter; Handled is set even when
                // DataContext is not a BatchPageVM.
                if (vm.OnUndoCommand.CanExecute(vm))
                {
                    vm.OnUndoCommand.Execute(vm);
                }

                vm.IsActivePage = false;
            }
        }

        e.Handled = true;
    }

    private void CanExecuteUndo(object sender, CanExecuteRoutedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                // Only ever sets true and, unlike the redo check, never marks the event handled.
                if (vm.OnUndoCommand.CanExecute(vm))
                {
                    e.CanExecute = true;
                }
            }
        }
    }

    private void OnRedo(object sender, ExecutedRoutedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                if (vm.OnRedoCommand.CanExecute(vm))
                {
                    vm.OnRedoCommand.Execute(vm);
                }
            }
        }

        e.Handled = true;
    }

    private void CanExecuteOnRedo(object sender, CanExecuteRoutedEventArgs e)
    {
        if (sender is BatchPage)
        {
            if (DataContext is BatchPageVM vm)
            {
                if (vm.OnRedoCommand.CanExecute(vm))
                {
                    e.CanExecute = true;
                }

                // Handled is set only when DataContext is a BatchPageVM, whether or not redo is
                // possible, so the query stops here rather than routing further.
                e.Handled = true;
            }
        }
    }
}
