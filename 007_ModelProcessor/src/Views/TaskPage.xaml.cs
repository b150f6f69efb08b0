/*
 * Code-behind for a WPF page that forwards UI events and routed commands to its view model. Most
 * handlers read DataContext as TaskPageVM or AbsPageVM, check the matching view-model command's
 * CanExecute, then run it, usually against CurrentSelectedTreeNode. The page owns a clipboard
 * service: it is handed to the view model on Loaded and on DataContext changes, and withdrawn on
 * Unloaded. Two converters follow. One maps a task node's editable-description flag to Visibility.
 * The other switches GridLength row heights between preserved, Auto and Star sizing.
 */
using CommunityToolkit.Mvvm.Input;
using GongSolutions.Wpf.DragDrop.Utilities;
using GTViewModelPalette;
using GTViewModelPalette.Controls;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.Filters;
using ModelProcessor.ViewModels;
using System.Windows.Input;
using System.Windows;
using ModelProcessor.UI.Controls.ProjectTree;
using ModelProcessor.UI.Controls.LinkedFilterSelector;
using ModelProcessor.UI.Controls.StatusBar;
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Linq;

namespace ModelProcessor.Views
{
    public partial class TaskPage : UserControl
    {
        /// <summary>
        /// Built once per page instance. It is passed to whichever TaskPageVM is the DataContext on
        /// load or context change, and replaced by null in that view model on unload.
        /// </summary>
        private readonly IClipboardService _clipboardService;
        private readonly IClipboardMonitor _clipboardMonitor;

        public TaskPage()
        {
            InitializeComponent();
            _clipboardService = new ClipboardService();
            _clipboardMonitor = new ClipboardMonitor();
        }


        /// <summary>
        /// Passes the tree's new selection to the view model. When nothing is selected,
        /// e.SelectedItem is null and the view model receives null, clearing its selected settings
        /// node.
        /// </summary>
        private void TreeViewItemSelectionChangedHandler(object sender, TreeViewItemSelectionChangedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVm)
            {
                Tasks.TreeViewItemVM? selectedSettingsNode = null;

                // The empty property pattern matches any non-null value, so this only guards
                // against null.
                if (e.SelectedItem is { } treeViewItemVm)
                {
                    selectedSettingsNode = treeViewItemVm;
                }

                taskPageVm.UpdateSelectedSettingsNode(selectedSettingsNode);
            }
        }

        /// <summary>
        /// Double-clicking a palette entry adds it as a task through the same AddTaskCommand the
        /// view model exposes, provided that command accepts it.
        /// </summary>
        private void Palette_DoubleClick(object sender, RoutedEventArgs e)
        {
            IPaletteObject paletteObject;

            // The double-clicked visual must be a FrameworkElement whose DataContext is a palette
            // object; anything else throws instead of being ignored.
            if (e.OriginalSource is not FrameworkElement element
                || (paletteObject = element.DataContext as IPaletteObject) is null)
                throw new InvalidOperationException("Could not find ancestor of Drag&Drop Item");
            // Only task prototypes can become tasks; other palette objects are ignored without
            // error.
            if (paletteObject is not TaskPrototype taskPrototypeDm)
                return;
            RelayCommand<IPaletteObject> c = ((TaskPageVM)DataContext).AddTaskCommand;
            if (c.CanExecute(taskPrototypeDm))
                c.Execute(taskPrototypeDm);
        }

        /// <summary>
        /// CanExecute is only ever set to true here. Otherwise it keeps its default of false, which
        /// disables the delete command.
        /// </summary>
        private void CanDeleteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM
                && taskPageVM.DeleteNodeCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode))
            {
                e.CanExecute = true;
                return;
            }
        }

        /// <summary>
        /// Checks CanExecute again so the delete only runs on a node the view model accepts at the
        /// moment of execution.
        /// </summary>
        private void DeleteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM
                && taskPageVM.DeleteNodeCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode))
            {
                taskPageVM.DeleteNodeCommand.Execute(taskPageVM.CurrentSelectedTreeNode);
                return;
            }
        }

        /// <summary>
        /// Event fired when start editing a filter, by clicking on the edit pen icon from linked filter.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="args">The event arguments</param>
        private void LinkedFilterSelector_OnOpenFilterEditor(object sender,
            FilterEditorOpenedEventHandlerArgs args)
        {
            if (DataContext is TaskPageVM viewModel)
            {
                viewModel.OpenFilterEditor(args.Filter);
            }
        }

        /// <summary>
        /// Execute the UndoCommand in viewModel
        /// </summary>
        private void OnUndo(object sender, ExecutedRoutedEventArgs e)
        {
            // The view model itself is the command parameter for undo and redo.
            if (sender is TaskPage taskPage && DataContext is TaskPageVM taskPageVM &&
                taskPageVM.OnUndoCommand.CanExecute(taskPageVM))
            {
                taskPageVM.OnUndoCommand.Execute(taskPageVM);
            }

            // Marked handled even when nothing was undone, so the routed command does not bubble
            // further up the tree.
            e.Handled = true;
        }

        /// <summary>
        /// If viewModel can execute UndoCommand, set CanExecute to true
        /// </summary>
        private void CanExecuteUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            // A null sender throws here rather than simply leaving the command disabled.
            if (sender is null)
            {
                throw new ArgumentNullException(nameof(sender), "Argument cannot be null.");
            }
            if (DataContext is TaskPageVM viewModel &&
                viewModel.OnUndoCommand.CanExecute(viewModel))
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Execute the RedoCommand in viewModel
        /// </summary>
        private void OnRedo(object sender, ExecutedRoutedEventArgs e)
        {
            if (sender is null)
            {
                throw new ArgumentNullException(nameof(sender), "Argument cannot be null.");
            }

            // Same flow as undo: redo runs only when the view model allows it, and the event is
            // marked handled either way.
            if (DataContext is TaskPageVM viewModel &&
                viewModel.OnRedoCommand.CanExecute(viewModel))
            {
                viewModel.OnRedoCommand.Execute(viewModel);
            }

            e.Handled = true;
        }

        /// <summary>
        /// If viewModel can execute RedoCommand, set CanExecute to true
        /// </summary>
        private void CanExecuteRedo(object sender, CanExecuteRoutedEventArgs e)
        {
            if (sender is null)
            {
                throw new ArgumentNullException(nameof(sender), "Argument cannot be null.");
            }
            if (DataContext is TaskPageVM viewModel
                && viewModel.OnRedoCommand.CanExecute(viewModel))
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Works against the AbsPageVM base type, so it needs only CanRename and Rename, not the
        /// task-specific view model.
        /// </summary>
        private void OnRename(object sender, ExecutedRoutedEventArgs e)
        {
            // An unsuitable DataContext returns before Handled is set, so the command keeps
            // routing to other handlers.
            if (DataContext is not AbsPageVM viewModel)
                return;
            if (viewModel.CanRename())
                viewModel.Rename();
            e.Handled = true;
        }

        private void CanExecuteRename(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is AbsPageVM viewModel)
                e.CanExecute = viewModel.CanRename();
        }

        private void OnHelp(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is not AbsPageVM viewModel)
                return;
            // Sometimes the parameter has the type TreeViewItemVM
            if (e.Parameter is Tasks.TreeViewItemVM treeViewItemVm)
            {
                if (viewModel.OpenHelpCommand.CanExecute(treeViewItemVm.HelpKey))
                    viewModel.OpenHelpCommand.Execute(treeViewItemVm.HelpKey);
            }

            // Sometimes the help is clicked in the context menu of a filter, hence the parameter is of the type AbsFilterNodeVM
            else if (e.Parameter is AbsFilterNodeVM { DataModel: { } filterNodeDm })
            {
                if (viewModel.OpenHelpCommand.CanExecute(filterNodeDm.HelpKey))
                    viewModel.OpenHelpCommand.Execute(filterNodeDm.HelpKey);
            }
            else if (viewModel.OpenHelpCommand.CanExecute(viewModel.CurrentSelectedTreeNode?.HelpKey))
                viewModel.OpenHelpCommand.Execute(viewModel.CurrentSelectedTreeNode?.HelpKey);
            e.Handled = true;
        }

        /// <summary>
        /// Uses the same three-way choice as OnHelp, so the help command is enabled exactly when
        /// OnHelp would find an acceptable key.
        /// </summary>
        private void CanOpenHelp(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is not AbsPageVM viewModel)
                return;
            if (e.Parameter is Tasks.TreeViewItemVM treeViewItemVm)
            {
                e.CanExecute = viewModel.OpenHelpCommand.CanExecute(treeViewItemVm.HelpKey);
            }
            else if (e.Parameter is AbsFilterNodeVM { DataModel: { } filterNodeDm })
            {
                e.CanExecute = viewModel.OpenHelpCommand.CanExecute(filterNodeDm.HelpKey);
            }
            else
                e.CanExecute = viewModel.OpenHelpCommand.CanExecute(viewModel.CurrentSelectedTreeNode?.HelpKey);
        }

        /// <summary>
        /// Copies the selected tree node. Unlike undo, redo and rename, it leaves Handled
        /// untouched.
        /// </summary>
        private void CopyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM
                && taskPageVM.CopyTaskCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode))
                taskPageVM.CopyTaskCommand.Execute(taskPageVM.CurrentSelectedTreeNode);
        }

        /// <summary>
        /// Duplicating is a copy followed by a paste onto the same node. The paste is only
        /// attempted if the copy was allowed and ran.
        /// </summary>
        private void OnDuplicate(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is not TaskPageVM taskPageVM)
                return;

            Tasks.TreeViewItemVM? treeViewItemVm;
            // Sometimes the parameter has the type TreeViewItemVM
            if (e.Parameter is Tasks.TreeViewItemVM viewItemVm)
                treeViewItemVm = viewItemVm;
            else
                treeViewItemVm = taskPageVM.CurrentSelectedTreeNode;

            if (taskPageVM.CopyTaskCommand.CanExecute(treeViewItemVm))
            {
                taskPageVM.CopyTaskCommand.Execute(treeViewItemVm);
                // Paste's CanExecute is evaluated only after the copy has run, so it sees the
                // state the copy left behind.
                if (taskPageVM.PasteTaskCommand.CanExecute(treeViewItemVm))
                    taskPageVM.PasteTaskCommand.Execute(treeViewItemVm);
            }
        }

        private void CanExecuteCopyCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM)
            {
                e.CanExecute = taskPageVM.CopyTaskCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode);
            }
        }

        private void PasteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM
                && taskPageVM.PasteTaskCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode))
                taskPageVM.PasteTaskCommand.Execute(taskPageVM.CurrentSelectedTreeNode);
        }

        private void CanExecutePasteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM)
            {
                e.CanExecute = taskPageVM.PasteTaskCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode);
            }
        }

        private void CutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM
                && taskPageVM.CutTaskCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode))
            {
                taskPageVM.CutTaskCommand.Execute(taskPageVM.CurrentSelectedTreeNode);
            }
        }

        /// <summary>
        /// Enables cut whenever the view model's cut command accepts the current selection. A
        /// DataContext of another type leaves the default of false.
        /// </summary>
        private void CanExecuteCutCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is TaskPageVM taskPageVM)
            {
                e.CanExecute = taskPageVM.CutTaskCommand.CanExecute(taskPageVM.CurrentSelectedTreeNode);
            }
        }

        /// <summary>
        /// Loaded and Unloaded mirror each other. Loading supplies the clipboard service and marks
        /// the page active; unloading removes the service and marks it inactive.
        /// </summary>
        private void TaskPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is TaskPage taskPage)
            {
                if (DataContext is TaskPageVM taskPageVM)
                {
                    taskPageVM.InitClipboardService(_clipboardService);
                    taskPageVM.IsActivePage = true;
                }
            }
        }

        private void TaskPage_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (sender is TaskPage taskPage)
            {
                if (DataContext is TaskPageVM taskPageVM)
                {
                    // Passing null detaches the page's clipboard service from the view model while
                    // the page is out of the visual tree.
                    taskPageVM.InitClipboardService(null);
                    taskPageVM.IsActivePage = false;
                }
            }
        }

        /// <summary>
        /// Covers a view model assigned after Loaded. It only supplies the clipboard service and
        /// does not change IsActivePage.
        /// </summary>
        private void TaskPage_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is TaskPage taskPage)
            {
                if (DataContext is TaskPageVM taskPageVM)
                {
                    taskPageVM.InitClipboardService(_clipboardService);
                }
            }
        }

        // Handle Click Event
        private void OpenDiagnosticsPopup(object sender, RoutedEventArgs e)
        {
            if (sender is Button button)
            {
                // The popup is a resource looked up from the button upward by the key
                // DiagnosticsPopup, then anchored to the clicked button.
                if (button.FindResource("DiagnosticsPopup") is Popup popup)
                {
                    popup.PlacementTarget = button;
                    popup.Placement = PlacementMode.Top;
                    // StaysOpen false lets the popup close by itself when the user clicks
                    // elsewhere.
                    popup.StaysOpen = false;
                    popup.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Expand-all and collapse-all go to the commands on ProjectTreeRootNodes, with the
        /// selected node as the parameter for both the enable check and the execution.
        /// </summary>
        private void CanExpandAll(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = 
            ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        

        private void OnExpandAll(object sender, ExecutedRoutedEventArgs e) => 
            (DataContext as AbsPageVM).ProjectTreeRootNodes.ExpandAllCommand.Execute((DataContext as AbsPageVM).CurrentSelectedTreeNode);
        

        private void OnCollapseAll(object sender, ExecutedRoutedEventArgs e) => 
            (DataContext as AbsPageVM).ProjectTreeRootNodes.CollapseAllCommand.Execute((DataContext as AbsPageVM).CurrentSelectedTreeNode);

        private void CanCollapseAll(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = (DataContext as AbsPageVM).ProjectTreeRootNodes.CollapseAllCommand.CanExecute((DataContext as AbsPageVM).CurrentSelectedTreeNode);

        /// <summary>
        /// Duplicate is enabled exactly when copying the current selection is allowed, even though
        /// OnDuplicate may act on a node passed as the parameter instead.
        /// </summary>
        private void CanExecuteDuplicate(object sender, CanExecuteRoutedEventArgs e)
            => CanExecuteCopyCommand(sender, e);
    }

    /// <summary>
    /// The attribute records a mapping from a task node to Visibility for tooling. The converter
    /// shows the element only for editable descriptions.
    /// </summary>
    [ValueConversion(sourceType: typeof(Tasks.AbsTaskNodeVM), targetType: typeof(Visibility))]
    public class DescriptionOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns Visible only when the value is an AbsTaskNodeVM whose HasEditableDescription
            // is true. A null value, another type, or false all give Collapsed.
            return (value as Tasks.AbsTaskNodeVM)?.HasEditableDescription == true ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding must be one-way, because converting back always throws.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Multi-binding converter for a row or column size. values[0] is the current GridLength and
    /// values[1] is an expanded flag.
    /// </summary>
    public class GridLengthAutoOrBindingConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If we have at least 2 values, use the second to determine if height should be preserved
            if (values != null && values.Length >= 2 &&
                values[0] is GridLength currentHeight &&
                values[1] is bool isExpanded)
            {
                // Example: with 2* and expanded true, 2* is returned unchanged. With expanded
                // false, the result uses Auto sizing, so the row fits its contents.
                if (isExpanded)
                {
                    // Preserve the current height
                    return currentHeight;
                }
                else
                {
                    // Reset to auto sizing
                    return new GridLength(currentHeight.Value, GridUnitType.Auto);
                }
            }

            // Default case - just return the height
            if (values != null && values.Length >= 1 && values[0] is GridLength height)
            {
                // Reached when the flag is missing or not a bool; the first value then passes
                // through unchanged.
                return height;
            }

            // Null, empty, or a first value that is not a GridLength all fall back to Auto.
            return GridLength.Auto;
        }

        /// <summary>
        /// Maps the size set on the target back to the two sources: a GridLength and the expanded
        /// flag.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // When user drags the GridSplitter, we need to switch to Star sizing to maintain proportions
            if (value is GridLength height)
            {
                // A star size is returned as is with the flag set to true. Any other size keeps
                // its number but becomes star, with false. For example, 150 pixels becomes 150*
                // and false.
                if (height.GridUnitType == GridUnitType.Star)
                {
                    return new object[] { height, true };
                }
                else
                {
                    return new object[] { new GridLength(height.Value, GridUnitType.Star), false };
                }
            }

            // A value that is not a GridLength yields an empty array, so neither source value is
            // returned.
            return new object[0];
        }
    }
}
