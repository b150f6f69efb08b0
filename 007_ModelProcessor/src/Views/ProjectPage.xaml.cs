/*
 * Connects the WPF command bindings of a project page to the commands on its view model, and
 * defines three converters for bound values. Cut, copy, paste, delete, rename, and expand or
 * collapse all act on the view model's CurrentSelectedTreeNode, while undo and redo receive the
 * view model itself. On load and on data context changes, the page gives its one clipboard service
 * and clipboard monitor to a ProjectPageVM. On unload, it gives the view model null for both and
 * marks the page inactive. The converters build a run status line, choose when the progress bar is
 * visible, and pick an icon resource for each batch node type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using ModelProcessor.UI.Controls.ProjectTree;
using ModelProcessor.ViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Views
{
    /// <summary>
    /// Interaction logic for ProjectPage.xaml
    /// </summary>
    public partial class ProjectPage : UserControl
    {
        /// <summary>
        /// Created once per page and reused each time the page loads or gets a new data context, so
        /// every attached view model gets the same instance.
        /// </summary>
        private readonly IClipboardService _clipboardService;
        private readonly IClipboardMonitor _clipboardMonitor;

        /// <summary>
        /// The clipboard objects are created after InitializeComponent, but the Loaded and
        /// DataContextChanged handlers pass them to the view model.
        /// </summary>
        public ProjectPage()
        {
            InitializeComponent();

            _clipboardService = new ClipboardService();
            _clipboardMonitor = new ClipboardMonitor();
        }

        /// <summary>
        /// Passes the tree's new selection, which may be null when nothing is selected, to any
        /// AbsPageVM data context; any other data context ignores it.
        /// </summary>
        private void TreeViewItemSelectionChangedHandler(object sender, TreeViewItemSelectionChangedEventArgs e)
        {
            if (DataContext is AbsPageVM pageVM)
            {
                TreeViewItemVM? selected = null;
                if (e.SelectedItem != null)
                {
                    selected = e.SelectedItem;
                }

                pageVM.UpdateSelectedSettingsNode(selected);
            }
        }

        /// <summary>
        /// CanExecute starts as false and is set to true only when either delete command accepts
        /// the current node, so a data context that is not a ProjectPageVM disables delete.
        /// </summary>
        private void CanDeleteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is ProjectPageVM projectPageVM)
            {
                // The filter delete is tried before the node delete, and DeleteCommand keeps the
                // same order. If a node satisfies both commands, only DeleteFilterCommand runs.
                if (projectPageVM.DeleteFilterCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    e.CanExecute = true;
                }
                else if (projectPageVM.DeleteNodeCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    e.CanExecute = true;
                }
            }
        }

        /// <summary>
        /// Runs at most one of the two delete commands, chosen by the same CanExecute checks as
        /// CanDeleteCommand. The check is repeated here because the selection may have changed
        /// since the last CanExecute query.
        /// </summary>
        private void DeleteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is ProjectPageVM projectPageVM)
            {
                if (projectPageVM.DeleteFilterCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    projectPageVM.DeleteFilterCommand.Execute(projectPageVM.CurrentSelectedTreeNode);
                }
                else if (projectPageVM.DeleteNodeCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    projectPageVM.DeleteNodeCommand.Execute(projectPageVM.CurrentSelectedTreeNode);
                }
            }
        }

        private void CanExpandAll(object sender, CanExecuteRoutedEventArgs e)
        {
            // The data context must be an AbsPageVM, because the hard cast throws otherwise. The
            // decision is left to the tree root collection's command for the current node.
            e.CanExecute = ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        /// <summary>
        /// Expands from the currently selected node using the command held by ProjectTreeRootNodes,
        /// not one on the page view model.
        /// </summary>
        private void OnExpandAll(object sender, ExecutedRoutedEventArgs e)
        {
            ((AbsPageVM)DataContext).ProjectTreeRootNodes.ExpandAllCommand.Execute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        /// <summary>
        /// Collapses from the currently selected node, mirroring OnExpandAll, and needs the same
        /// AbsPageVM data context.
        /// </summary>
        private void OnCollapseAll(object sender, ExecutedRoutedEventArgs e)
        {
            ((AbsPageVM)DataContext).ProjectTreeRootNodes.CollapseAllCommand.Execute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        private void CanCollapseAll(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ((AbsPageVM)DataContext).ProjectTreeRootNodes.CollapseAllCommand.CanExecute(((AbsPageVM)DataContext).CurrentSelectedTreeNode);
        }

        /// <summary>
        /// Renames only when the view model still allows it, then marks the event handled so that
        /// no outer binding also processes it. A data context that is not an AbsPageVM leaves the
        /// event unhandled.
        /// </summary>
        private void OnRename(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext is AbsPageVM projectPageVM)
            {
                if (projectPageVM.CanRename())
                {
                    projectPageVM.Rename();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Without an AbsPageVM data context, CanExecute keeps its default of false.
        /// </summary>
        private void CanExecuteRename(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DataContext is AbsPageVM projectPageVM)
            {
                e.CanExecute = projectPageVM.CanRename();
            }
        }

        /// <summary>
        /// Executes the view model's cut command on the selected node only after its own CanExecute
        /// check passes, so an executed event that arrives late is ignored.
        /// </summary>
        private void CutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.DataContext is ProjectPageVM projectPageVM)
            {
                if (projectPageVM.CutCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    projectPageVM.CutCommand.Execute(projectPageVM.CurrentSelectedTreeNode);
                }
            }
        }

        /// <summary>
        /// The same command and argument are used as in CutCommand, so the enabled state matches
        /// what would run.
        /// </summary>
        private void CanExecuteCutCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.DataContext is ProjectPageVM projectPageVM)
            {
                e.CanExecute = projectPageVM.CutCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode);
            }
        }

        /// <summary>
        /// Pastes relative to the selected node, and only if the view model's paste command accepts
        /// that node.
        /// </summary>
        private void PasteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.DataContext is ProjectPageVM projectPageVM)
            {
                if (projectPageVM.PasteCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    projectPageVM.PasteCommand.Execute(projectPageVM.CurrentSelectedTreeNode);
                }
            }
        }

        private void CanExecutePasteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.DataContext is ProjectPageVM projectPageVM)
            {
                e.CanExecute = projectPageVM.PasteCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode);
            }
        }

        /// <summary>
        /// Copies the selected node when the view model's copy command accepts it; otherwise
        /// nothing happens.
        /// </summary>
        private void CopyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.DataContext is ProjectPageVM projectPageVM)
            {
                if (projectPageVM.CopyCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode))
                {
                    projectPageVM.CopyCommand.Execute(projectPageVM.CurrentSelectedTreeNode);
                }
            }
        }

        private void CanExecuteCopyCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.DataContext is ProjectPageVM projectPageVM)
            {
                e.CanExecute = projectPageVM.CopyCommand.CanExecute(projectPageVM.CurrentSelectedTreeNode);
            }
        }

        /// <summary>
        /// Attaches the page's clipboard objects and marks the view model as the active page each
        /// time the page is loaded.
        /// </summary>
        private void ProjectPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler proceeds only when the event's sender is a ProjectPage.
            bool isRightContext = sender is ProjectPage;
            if (!isRightContext)
            {
                return;
            }

            if (DataContext is ProjectPageVM projectPageVM)
            {
                // The service is attached before the monitor, and the unload and data context
                // handlers keep this order.
                projectPageVM.InitClipboardService(_clipboardService);
                projectPageVM.InitClipboardMonitor(_clipboardMonitor);
                projectPageVM.IsActivePage = true;
            }
        }

        /// <summary>
        /// Reverses ProjectPage_OnLoaded by clearing both clipboard references and the active flag,
        /// so a view model kept after unload no longer uses the page's clipboard objects.
        /// </summary>
        private void ProjectPage_OnUnloaded(object sender, RoutedEventArgs e)
        {
            bool isRightContext = sender is ProjectPage;
            if (!isRightContext)
            {
                return;
            }

            if (DataContext is ProjectPageVM projectPageVM)
            {
                projectPageVM.InitClipboardService(null);
                projectPageVM.InitClipboardMonitor(null);
                projectPageVM.IsActivePage = false;
            }
        }

        /// <summary>
        /// Gives a newly assigned ProjectPageVM the same clipboard service and monitor.
        /// IsActivePage is not changed here, and only the new data context is touched.
        /// </summary>
        private void ProjectPage_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool isRightContext = sender is ProjectPage;
            if (!isRightContext)
            {
                return;
            }

            if (DataContext is ProjectPageVM projectPageVM)
            {
                projectPageVM.InitClipboardService(_clipboardService);
                projectPageVM.InitClipboardMonitor(_clipboardMonitor);
            }
        }

        /// <summary>
        /// Undo passes the view model itself as the command parameter, not the selected node.
        /// </summary>
        private void OnUndo(object sender, ExecutedRoutedEventArgs e)
        {
            if (sender is ProjectPage)
            {
                if (this.DataContext is ProjectPageVM projectPageVM)
                {
                    if (projectPageVM.OnUndoCommand.CanExecute(projectPageVM))
                    {
                        projectPageVM.OnUndoCommand.Execute(projectPageVM);
                    }
                }
            }

            // Handled is set even when the sender is not a ProjectPage or the command cannot run,
            // so the Undo gesture stops here.
            e.Handled = true;
        }

        /// <summary>
        /// CanExecute becomes true only when the sender is the page, the data context is a
        /// ProjectPageVM, and OnUndoCommand accepts it; every other case keeps the default of
        /// false.
        /// </summary>
        private void CanExecuteUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            if (sender is ProjectPage)
            {
                if (this.DataContext is ProjectPageVM projectPageVM)
                {
                    if (projectPageVM.OnUndoCommand.CanExecute(projectPageVM))
                    {
                        e.CanExecute = true;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors OnUndo for redo, with the view model as the parameter and Handled always set to
        /// true.
        /// </summary>
        private void OnRedo(object sender, ExecutedRoutedEventArgs e)
        {
            if (sender is ProjectPage)
            {
                if (this.DataContext is ProjectPageVM projectPageVM)
                {
                    if (projectPageVM.OnRedoCommand.CanExecute(projectPageVM))
                    {
                        projectPageVM.OnRedoCommand.Execute(projectPageVM);
                    }
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Redo is enabled under the same conditions as undo.
        /// </summary>
        private void CanExecuteOnRedo(object sender, CanExecuteRoutedEventArgs e)
        {
            if (sender is ProjectPage)
            {
                if (this.DataContext is ProjectPageVM projectPageVM)
                {
                    if (projectPageVM.OnRedoCommand.CanExecute(projectPageVM))
                    {
                        e.CanExecute = true;
                    }

                    // Handled is set once a ProjectPageVM data context is found, whether or not
                    // redo can execute, so outer bindings do not decide its state.
                    e.Handled = true;
                }
            }
        }
    }

    [System.Windows.Data.ValueConversion(typeof(object), typeof(string))]
    public class RunStatusTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Builds a localized status line from five bound values in this order: running flag, total
        /// file count, succeeded count, failed count and the results box flag. The fifth value must
        /// be a bool, although the text does not depend on it.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If the array does not hold exactly five values of the expected types, the method
            // falls through to an empty string.
            if (values is not null && values.Length == 5)
            {
                if (values[0] is bool isRunning)
                {
                    if (values[1] is int progressBarMaximum)
                    {
                        if (values[2] is int succeededRunToolsCount)
                        {
                            if (values[3] is int failedRunToolsCount)
                            {
                                if (values[4] is bool showRunResultsBox)
                                {
                                    System.Text.StringBuilder status = new System.Text.StringBuilder();

                                    if (isRunning)
                                    {
                                        status.Append($"{ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_Running_Title")}");
                                    }
                                    else
                                    {
                                        status.Append($"{ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_Stopped_Title")}");
                                    }

                                    status.Append($" - {ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_Title")}: ");

                                    // A total of zero would divide by zero, so that case shows a
                                    // plain message instead of a percentage.
                                    if (progressBarMaximum != 0)
                                    {
                                        // The double cast keeps the division from being integer
                                        // division. For example, 3 succeeded and 1 failed out of 8
                                        // gives (3 + 1.0) / 8 × 100, formatted with f1 as "50.0%
                                        // (4/8)". Integer division would give 4 / 8 = 0.
                                        status.Append($"{((succeededRunToolsCount + (double)failedRunToolsCount) / progressBarMaximum) * 100.0:f1}% ({succeededRunToolsCount + failedRunToolsCount}/{progressBarMaximum}) {ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_FilesFinished_Title")}. ");
                                        status.Append($"{ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_Succeeded_Title")}: {succeededRunToolsCount}, {ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_Failed_Title")}: {failedRunToolsCount}");
                                    }
                                    else
                                    {
                                        // With no file total, a running task shows the
                                        // current-model-mode message and a stopped task shows the
                                        // no-files message.
                                        if (isRunning)
                                        {
                                            status.Append($"{ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_RunningCurrentModelMode_Title")}. ");
                                        }
                                        else
                                        {
                                            status.Append($"{ModelProcessorControls.Translator.GTLangUtil.GetTranslation("Task_Status_NoFiles_Title")}. ");
                                        }
                                    }

                                    return status.ToString();
                                }
                            }
                        }
                    }
                }
            }

            // An empty string is returned when the bound values are missing or of the wrong type.
            return "";
        }

        /// <summary>
        /// The bindings using this converter must be one-way, because any write-back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [System.Windows.Data.ValueConversion(typeof(object), typeof(System.Windows.Visibility))]
    public class RunStatusProgressBarVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Takes the same five-value binding as RunStatusTextConverter and requires all five to
        /// have the expected types.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values is not null && values.Length == 5)
            {
                if (values[0] is bool isRunning)
                {
                    if (values[1] is int progressBarMaximum)
                    {
                        if (values[2] is int succeededRunToolsCount)
                        {
                            if (values[3] is int failedRunToolsCount)
                            {
                                if (values[4] is bool showRunResultsBox)
                                {
                                    // The bar is shown only when there is at least one file to
                                    // count and the results box flag is true. A running task with
                                    // a total of zero stays collapsed.
                                    if (progressBarMaximum > 0 && showRunResultsBox)
                                    {
                                        return System.Windows.Visibility.Visible;
                                    }
                                    else
                                    {
                                        return System.Windows.Visibility.Collapsed;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Collapsed is the result for missing or mistyped inputs.
            return System.Windows.Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [System.Windows.Data.ValueConversion(typeof(object), typeof(SVGImage.SVG.SVGImage))]
    public class BatchTypeToIconConverter : ModelProcessorControls.Converters.DynamicResourceConverter
    {
        /// <summary>
        /// Maps a batch view model to the name of an image resource, which the base
        /// DynamicResourceConverter then resolves. The types are tested in the order written, and
        /// the first match wins.
        /// </summary>
        public override object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is ModelProcessor.CommonSource.MPZViewModels.MPZBatchRulesSubfolderVM)
            {
                return base.Convert("BatchRulesSubfolderImg", targetType, parameter, culture);
            }
            else if (value is ModelProcessor.CommonSource.MPZViewModels.MPZBatchRulesVM)
            {
                return base.Convert("BatchRulesImg", targetType, parameter, culture);
            }
            else if (value is ModelProcessor.CommonSource.MPZViewModels.MPZBatchFileListVM)
            {
                return base.Convert("BatchFileListImg", targetType, parameter, culture);
            }
            else
            {
                // Any other value returns DependencyProperty.UnsetValue, which tells the WPF
                // binding to use its fallback or default value instead of an image.
                return DependencyProperty.UnsetValue;
            }
        }
    }
}
