/*
 * Code-behind of the Filters page: it forwards tree selection to the FiltersPageVM and maps the
 * tree's routed commands onto the view model's commands. Resolve picks the view-model command and
 * its parameter for a routed command. OnCanExecute and OnExecuted both go through Resolve and mark
 * the routed event handled. The page owns one ClipboardService, which it hands to the view model
 * on load and whenever the DataContext changes. Loading and unloading also switch the view model's
 * IsActivePage.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource;
using ModelProcessor.UI.Controls.ProjectTree;
using ModelProcessor.ViewModels;
using ModelProcessorControls;

namespace ModelProcessor.Views;

/// <summary>
/// The Filters page: the project's filters, the filter palette with its search, and the editor of
/// the selected filter. The tree's commands are passed to the page's view model.
/// </summary>
public partial class FiltersPage : UserControl
{
    private readonly IClipboardService _clipboardService;

    public FiltersPage()
    {
        InitializeComponent();
        _clipboardService = new ClipboardService();
    }

    private void TreeViewItemSelectionChangedHandler(object sender, TreeViewItemSelectionChangedEventArgs e)
    {
        if (DataContext is FiltersPageVM vm)
        {
            vm.UpdateSelectedSettingsNode(e.SelectedItem);
        }
    }

    /// <summary>
    /// The view model's command for a routed command of the tree, with its parameter.
    /// </summary>
    private (ICommand? Command, object? Parameter) Resolve(ICommand routed)
    {
        if (DataContext is not FiltersPageVM vm)
        {
            return (null, null);
        }

        var node = vm.CurrentSelectedTreeNode;
        // Copy, cut, paste and delete take the selected node, which may be null; undo and redo
        // take the view model itself.
        if (routed == ApplicationCommands.Copy) return (vm.CopyCommand, node);
        if (routed == ApplicationCommands.Cut) return (vm.CutCommand, node);
        if (routed == ApplicationCommands.Paste) return (vm.PasteCommand, node);
        if (routed == ApplicationCommands.Delete) return (vm.DeleteFilterCommand, node);
        if (routed == ApplicationCommands.Undo) return (vm.OnUndoCommand, vm);
        if (routed == ApplicationCommands.Redo) return (vm.OnRedoCommand, vm);
        // Help uses the selected node's help key and falls back to the page's key when nothing is
        // selected.
        if (routed == ApplicationCommands.Help) return (vm.OpenHelpCommand, node?.HelpKey ?? vm.HelpKey);
        // A new RelayCommand is built on each resolve, so its CanExecute reflects vm.CanRename at
        // that moment.
        if (routed == Commands.RenameCommand) return (new RelayCommand(vm.Rename, vm.CanRename), null);
        if (routed == Commands.ExpandAllCommand) return (vm.ProjectTreeRootNodes.ExpandAllCommand, node);
        if (routed == Commands.CollapseAllCommand) return (vm.ProjectTreeRootNodes.CollapseAllCommand, node);
        // Any other routed command resolves to no command, which OnCanExecute reports as not
        // executable.
        return (null, null);
    }

    private void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        var (command, parameter) = Resolve(e.Command);
        e.CanExecute = command?.CanExecute(parameter) == true;
        // The event is handled even when the command is disabled, so the routed command does not
        // reach outer command bindings.
        e.Handled = true;
    }

    private void OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        var (command, parameter) = Resolve(e.Command);
        // CanExecute is checked again here, so a disabled view-model command never runs.
        if (command?.CanExecute(parameter) == true)
        {
            command.Execute(parameter);
        }

        e.Handled = true;
    }

    private void FiltersPage_OnLoaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is FiltersPageVM vm)
        {
            vm.InitClipboardService(_clipboardService);
            vm.IsActivePage = true;
        }
    }

    private void FiltersPage_OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is FiltersPageVM vm)
        {
            vm.IsActivePage = false;
        }
    }

    /// <summary>
    /// Passing the service here as well as on load covers a view model assigned after the page has
    /// loaded.
    /// </summary>
    private void FiltersPage_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is FiltersPageVM vm)
        {
            vm.InitClipboardService(_clipboardService);
        }
    }
}
