using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.ViewModels;

/// <summary>
/// The Tasks page: the task palette, the task lists with their tasks, copy/cut/paste of tasks
/// through the clipboard folder, running a task list at once in the current model and opening the
/// filter of a task in the filter editor.
/// </summary>
public class TaskPageVM : AbsPageVM
{
    private readonly IDispatcherWrapper _dispatcher;
    private readonly RunPageVM _runPage;
    private readonly DataManager _dataManager;

    /// <summary>
    /// Sibling of the temp folder, shared with the other pages; null when the temp folder has no
    /// parent, and copy and paste then do nothing.
    /// </summary>
    private readonly string? _pathToClipboardDir;

    private IClipboardService? _clipboardService;

    public TaskPageVM(MPZRootNodeVM root, MPSettings settings, GTStatusBarVM statusBarVm, IDispatcherWrapper dispatcher,
        RunPageVM runPage, UndoRedoContainer undoRedoContainer, DataManager dataManager)
        : base(root, settings, statusBarVm, undoRedoContainer)
    {
        if (root.TaskListRootFolder is null)
        {
            throw new NotSupportedException("Cannot show a Task Page without a Task List Root Folder!");
        }

        _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        _runPage = runPage ?? throw new ArgumentNullException(nameof(runPage));
        _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
        ProjectTreeRootNodes = new ProjectTreeRootContainer(root.TaskListRootFolder);
        root.TaskListRootFolder.UndoRedoEntryCreated += OnUndoRedoCreated;

        if (new DirectoryInfo(_dataManager.TempPath).Parent is { } parent)
        {
            _pathToClipboardDir = Path.Combine(parent.FullName, "clipboard");
            Directory.CreateDirectory(_pathToClipboardDir);
        }

        CopyTaskCommand = new RelayCommand<TreeViewItemVM>(CopyTask, CanCopyTask);
        CutTaskCommand = new RelayCommand<TreeViewItemVM>(CutTask, CanCutTask);
        PasteTaskCommand = new RelayCommand<TreeViewItemVM>(PasteTask, CanPasteTask);
        RunImmediateCommand = new RelayCommand<TreeViewItemVM>(RunImmediate, CanRunImmediate);
    }

    public override ProjectTreeRootContainer ProjectTreeRootNodes { get; }

    public override string WindowTitle => GTLangUtil.GetTranslation("Task_Screen_Title");

    public override string HelpKey => "mp_tasks";

    protected override IPathManager Manager => _dataManager;

    /// <summary>
    /// The task palette.
    /// </summary>
    public IPaletteObject AllPaletteObjects => TaskManager.GetInstance().AllObjects;

    public RelayCommand<TreeViewItemVM> CopyTaskCommand { get; }

    public RelayCommand<TreeViewItemVM> CutTaskCommand { get; }

    public RelayCommand<TreeViewItemVM> PasteTaskCommand { get; }

    /// <summary>
    /// Runs the task list of the node (a task or a task list) in the current Creo model.
    /// </summary>
    public RelayCommand<TreeViewItemVM> RunImmediateCommand { get; }

    public void InitClipboardService(IClipboardService? service)
    {
        _clipboardService = service;
    }

    protected override void NotifyCurrentNodeCommandsChanged()
    {
        base.NotifyCurrentNodeCommandsChanged();
        CopyTaskCommand.NotifyCanExecuteChanged();
        CutTaskCommand.NotifyCanExecuteChanged();
        PasteTaskCommand.NotifyCanExecuteChanged();
        RunImmediateCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Shows the filter in the filter editor; going back returns to the node selected here.
    /// </summary>
    public void OpenFilterEditor(MPZFilterVM? filter)
    {
        if (filter is null)
        {
            return;
        }

        OnSwitchPage(typeof(FiltersPageVM), filter, CurrentSelectedTreeNode);
    }

    #region copy, cut, paste

    private bool CanCopyTask(TreeViewItemVM? node) =>
        node is AbsTaskNodeVM task && task.CanBeCopied() && _pathToClipboardDir is not null;

    /// <summary>
    /// Writes the task (or task group) into the emptied clipboard folder and puts that file on the
    /// system clipboard.
    /// </summary>
    private void CopyTask(TreeViewItemVM? node)
    {
        if (!CanCopyTask(node) || _clipboardService is null)
        {
            return;
        }

        var task = (AbsTaskNodeVM)node!;
        ClipboardFileHandler.ClearDirectory(_pathToClipboardDir!);

        var path = Path.Combine(_pathToClipboardDir!, task.DataModel.GetType().Name + ".xml");
        var writer = new DataIOWriter<XmlWriter>(new XmlSerializerFactory());
        if (task.DataModel is AbsTaskGroupDM group)
        {
            _dataManager.ExportTaskGroup(writer, path, group);
        }
        else
        {
            _dataManager.ExportTaskNode(writer, path, task.DataModel);
        }

        _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
    }

    private bool CanCutTask(TreeViewItemVM? node) => CanCopyTask(node) && node!.CanBeDeleted;

    private void CutTask(TreeViewItemVM? node)
    {
        if (!CanCutTask(node))
        {
            return;
        }

        CopyTask(node);
        DeleteNodeCommand.Execute(node);
    }

    /// <summary>
    /// A task can be pasted onto a task (it goes after it) or onto a task folder (it goes last).
    /// </summary>
    private bool CanPasteTask(TreeViewItemVM? node) =>
        node is not null && (node.IsAction || node.IsActionFolder) && _clipboardService?.IsAnyFileAvailable() == true;

    private void PasteTask(TreeViewItemVM? node)
    {
        if (!CanPasteTask(node))
        {
            return;
        }

        var (group, index) = node is AbsTaskGroupVM folder && node.IsActionFolder
            ? (folder, -1)
            : (node!.Parent as AbsTaskGroupVM, node!.Parent?.Children.IndexOf(node) + 1 ?? -1);
        if (group is null)
        {
            return;
        }

        var reader = new DataIOReader<XmlReader>(new XmlSerializerFactory());
        StringCollection files = _clipboardService!.GetFiles();
        foreach (var path in files.OfType<string>().Where(p => p.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
        {
            if (_dataManager.ImportTaskNodeDM(reader, path) is not { } dm || !FitsSection(dm, group))
            {
                continue;
            }

            var vm = TaskManager.GetInstance().DataModelToViewModel(dm);
            group.AddAndLinkChild(vm, index);
            if (index >= 0)
            {
                index++;
            }

            vm.RaiseUndoRedoEntryCreated(new UndoRedoEntryCreatedEventArgs(new ItemAddedOrRemovedEntry("ItemAddedOrRemoved", string.Empty)));
        }

        group.IsExpanded = true;
    }

    /// <summary>
    /// Whether a task of the data model's type may stand in the group's section of the task list,
    /// by the TaskScope rule that AbsPageVM.CanAddAction applies to the palette's tasks.
    /// </summary>
    private static bool FitsSection(AbsTaskNodeDM dm, TreeViewItemVM group)
    {
        var scope = dm.GetType().GetCustomAttribute<TaskScope>()?.Scope ?? [];
        return group.IsInTaskHeader ? scope.Contains(Scope.Header)
            : group.IsInTaskBody ? scope.Contains(Scope.Body)
            : group.IsInTaskFooter ? scope.Contains(Scope.Footer)
            : group.IsInTaskResources && scope.Contains(Scope.Resources);
    }

    #endregion

    #region run immediately

    private static MPZTaskListRootVM? TaskListOf(TreeViewItemVM? node) => node switch
    {
        MPZTaskListRootVM taskList => taskList,
        AbsTaskNodeVM task => task.GetTaskListRoot(),
        _ => null,
    };

    private RunImmediateData? ImmediateData(TreeViewItemVM? node) =>
        TaskListOf(node) is { } taskList ? new RunImmediateData { taskList = taskList, log = taskList.ImmediateRunFile } : null;

    private bool CanRunImmediate(TreeViewItemVM? node) =>
        ImmediateData(node) is { } data && _runPage.RunCommand.CanExecute(data);

    private void RunImmediate(TreeViewItemVM? node)
    {
        if (ImmediateData(node) is { } data && _runPage.RunCommand.CanExecute(data))
        {
            _runPage.RunCommand.Execute(data);
        }
    }

    #endregion
}
