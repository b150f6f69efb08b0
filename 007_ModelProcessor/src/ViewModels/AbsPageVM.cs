/*
 * Base view model for pages that show a project tree. It holds the selected tree node, passes undo
 * and redo to a shared container, and exposes commands that create, delete and rename nodes and
 * open help. Each create handler re-checks its guard and picks an insertion point: right after a
 * clicked sibling, or -1 under a folder. It then makes the name unique against the parent's data
 * model, links the new view model into the tree and usually starts rename with the page's path
 * manager. Every selection change goes through CurrentSelectedTreeNode, which moves the node's
 * change listener, mirrors the selection into the first root element and refreshes command
 * availability. Derived pages supply the tree roots, title, help key and path manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;
using System.IO;

namespace ModelProcessor.ViewModels;

public abstract class AbsPageVM : ModelBase
{
    /// <summary>
    /// Shared history; its PropertyChanged events drive the cached undo and redo flags below.
    /// </summary>
    private readonly UndoRedoContainer _undoRedoContainer;

    /// <summary>
    /// Caches the container's IsUndoEnable so OnUndoRedoPropertyChanged raises CanExecuteChanged
    /// only when the value flips.
    /// </summary>
    private bool _canExecuteUndo;
    private ICommand? _redoCommand;
    /// <summary>
    /// Cached copy of the container's IsRedoEnable; CanExecuteRedo returns this field rather than
    /// asking the container.
    /// </summary>
    private bool _canExecuteRedo;
    private ICommand? _undoCommand;

    /// <summary>
    /// Wraps the root passed to the constructor; the selection setter casts its first root element
    /// to MPZRootNodeVM, so that element must be of that type.
    /// </summary>
    private ProjectTreeRootContainer _projectRoot;
    private TreeViewItemVM? _previouslySelectedTreeNode;
    private RelayCommand? _navigateBackCommand;
    private TreeViewItemVM? _currentSelectedTreeNode;
    private GTStatusBarVM _statusBarVm;

    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.OneWay)]
    public abstract ProjectTreeRootContainer ProjectTreeRootNodes { get; }

    public abstract string WindowTitle { get; }

    public abstract string HelpKey { get; }

    /// <summary>
    /// Settings and status bar are null-checked. Both delete commands run DeleteNode and differ
    /// only in their guard. Each handler re-checks its own guard, so calling it with an unsuitable
    /// node does nothing.
    /// </summary>
    protected AbsPageVM(TreeViewItemVM root, IMPSettings settings, GTStatusBarVM statusBarVm, UndoRedoContainer undoRedoContainer)
    {
        _statusBarVm = statusBarVm ?? throw new ArgumentNullException(nameof(statusBarVm));
        Settings = settings ?? throw new ArgumentNullException(nameof(settings));

        _projectRoot = new ProjectTreeRootContainer(root);

        DeleteNodeCommand = new RelayCommand<TreeViewItemVM>(DeleteNode, CanDeleteNode);
        DeleteFilterCommand = new RelayCommand<TreeViewItemVM>(DeleteNode, CanDeleteFilter);

        AddTaskCommand = new RelayCommand<IPaletteObject>(AddAction, CanAddAction);
        AddFilterCommand = new RelayCommand<TreeViewItemVM>(AddFilter, CanAddFilter);
        AddFolderCommand = new RelayCommand<TreeViewItemVM>(AddFolder, CanAddFolder);
        CreateNewActionListCommand = new RelayCommand<TreeViewItemVM>(CreateNewActionList, CanCreateNewActionList);
        CreateNewBatchRulesCommand = new RelayCommand<TreeViewItemVM>(CreateNewBatchRules, CanCreateNewBatchRules);
        CreateNewBatchFileListCommand = new RelayCommand<TreeViewItemVM>(CreateNewBatchFileList, CanCreateNewBatchFileList);
        CreateNewBatchExclusionRuleCommand = new RelayCommand<TreeViewItemVM>(CreateNewBatchExcludeRule, CanCreateNewBatchRule);
        CreateNewBatchInclusionRuleCommand = new RelayCommand<TreeViewItemVM>(CreateNewBatchIncludeRule, CanCreateNewBatchRule);

        OpenHelpCommand = new RelayCommand<string>(OpenHelp, CanOpenHelp);

        _undoRedoContainer = undoRedoContainer;
        _undoRedoContainer.PropertyChanged += OnUndoRedoPropertyChanged;
    }

    /// <summary>
    /// Forwards a page change from the main view model to this page's subscribers, passing the
    /// original sender through unchanged.
    /// </summary>
    public void OnPageChanged(MainViewModel sender, PageChangedEventArgs args)
    {
        PageChanged?.Invoke(sender, args);
    }

    public event EventHandler<PageChangedEventArgs>? PageChanged;

    public IMPSettings Settings { get; }

    public bool IsActivePage { get; set; } = false;

    internal void ExecuteUndo()
    {
        _undoRedoContainer.Undo();
    }

    /// <summary>
    /// Created on first read with ExecuteUndo and CanExecuteUndo. A value set from outside replaces
    /// it, but OnUndoRedoPropertyChanged notifies it only if it is a RelayCommand.
    /// </summary>
    public ICommand OnUndoCommand
    {
        get
        {
            if (_undoCommand == null)
            {
                _undoCommand = new RelayCommand(ExecuteUndo, CanExecuteUndo);
            }

            return _undoCommand;
        }
        set => _undoCommand = value ?? throw new ArgumentNullException(nameof(value),  "Parameter can't be null." + Environment.NewLine);
    }

    /// <summary>
    /// Asks the container for its entry count instead of the cached flag, so undo is available as
    /// soon as at least one entry exists.
    /// </summary>
    internal bool CanExecuteUndo()
    {
        return _undoRedoContainer.SizeOfUndoEntries() > 0;
    }

    public ICommand OnRedoCommand
    {
        get
        {
            if (_redoCommand == null)
            {
                _redoCommand = new RelayCommand(ExecuteRedo, CanExecuteRedo);
            }

            return _redoCommand;
        }
        set => _redoCommand = value ?? throw new ArgumentNullException(nameof(value), "Parameter can't be null." + Environment.NewLine);
    }

    internal void ExecuteRedo()
    {
        _undoRedoContainer.Redo();
    }

    public UndoRedoContainer UndoContainer => _undoRedoContainer;

    /// <summary>
    /// Returns the cached flag, so redo stays unavailable until the container has raised a property
    /// change with IsRedoEnable true.
    /// </summary>
    internal bool CanExecuteRedo()
    {
        return _canExecuteRedo;
    }

    /// <summary>
    /// Only events whose sender is an UndoRedoContainer are handled; changes raised by any other
    /// sender are ignored.
    /// </summary>
    protected void OnUndoRedoPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (sender is UndoRedoContainer)
        {
            // Undo and redo readiness are each compared with their cached flag, so each command is
            // notified whenever the container's flag changes.
            if (_undoRedoContainer.IsUndoEnable != _canExecuteUndo)
            {
                _canExecuteUndo = _undoRedoContainer.IsUndoEnable;
                (OnUndoCommand as RelayCommand)?.NotifyCanExecuteChanged();
            }

            // CanExecuteRedo returns _canExecuteRedo, so this compares the container against the
            // cached redo flag.
            if (_undoRedoContainer.IsRedoEnable != CanExecuteRedo())
            {
                _canExecuteRedo = _undoRedoContainer.IsRedoEnable;
                (OnRedoCommand as RelayCommand)?.NotifyCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// Read from the container on every access; these counts are not cached.
    /// </summary>
    protected int GetSizeOfUndoEntries
    {
        get { return _undoRedoContainer.SizeOfUndoEntries(); }
    }

    protected int GetSizeOfRedoEntries
    {
        get { return _undoRedoContainer.SizeOfRedoEntries(); }
    }

    /// <summary>
    /// Records an entry raised below this page only once: the first handler that sees IsHandled
    /// false adds it and sets the flag, so later handlers leave it alone.
    /// </summary>
    protected virtual void OnUndoRedoCreated(object? sender, UndoRedoEntryCreatedEventArgs args)
    {
        if (!args.IsHandled)
        {
            _undoRedoContainer.AddUndoEntry(args.UndoRedoEntry);
            args.IsHandled = true;
        }
    }

    /// <summary>
    /// Null is rejected; a new value raises PropertyChanged through SetProperty.
    /// </summary>
    public ProjectTreeRootContainer ProjectRootVM
    {
        get => _projectRoot;
        set => SetProperty(ref _projectRoot, value ?? throw new ArgumentNullException(nameof(value), "Parameter cannot be null."));
    }

    /// <summary>
    /// Works on a task-list subfolder or an existing list. For a list, the new one goes right after
    /// it under the same parent: a list at index 2 gives insertIndex 3. For a subfolder, -1 is
    /// passed. The parent's data model must implement IFileNode for name resolution.
    /// </summary>
    private void CreateNewActionList(TreeViewItemVM? obj)
    {
        if (!CanCreateNewActionList(obj))
        {
            return;
        }

        var name = GTLangUtil.GetTranslation("Task_Screen_NewTaskListName");
        var insertIndex = -1;

        var parentFolder = obj as MPZTaskListRootVM;
        if (parentFolder != null)
        {
            insertIndex = (parentFolder.Parent?.Children.IndexOf(parentFolder) ?? -1) + 1;
            obj = parentFolder.Parent ?? throw new NotSupportedException("The MPZ Task List Root VM had no parent!");
        }

        name = BaseManager.ResolveName((IFileNode) obj!.DataModel!, name);
        var dm = new MPZTaskListRootDM(name);
        // The fold is seeded with false and the lambda returns the value it assigned, so every
        // visited node gets IsExpanded false. This collapses each root's subtrees before the new
        // list is shown.
        foreach (var root in ProjectTreeRootNodes.RootElements)
        {
            foreach (var child in root.Children)
            {
                child.FoldlDfs(false, static (v, n) => n.IsExpanded = v);
            }
        }
        var newActionListVM = new MPZTaskListRootVM(dm);
        obj.AddAndLinkChild(newActionListVM, insertIndex);
        // Each ancestor, from the parent up to the top, is then expanded so the new list is
        // visible.
        for (var cur = obj; cur is not null; cur = cur.Parent)
        {
            cur.IsExpanded = true;
        }

        // Rename is started on the new list.
        newActionListVM.RenameCommand.Execute(Manager);
    }

    /// <summary>
    /// Accepts a batch-rules subfolder or an existing rule set; for a set, the new one is inserted
    /// just after it in the same parent.
    /// </summary>
    private void CreateNewBatchRules(TreeViewItemVM? obj)
    {
        if (!CanCreateNewBatchRules(obj))
        {
            return;
        }

        var name = GTLangUtil.GetTranslation("Batch_Screen_NewBatchRulesName");
        var insertIndex = -1;

        var batchRules = obj as MPZBatchRulesVM;
        if (batchRules != null)
        {
            insertIndex = (batchRules.Parent?.Children.IndexOf(batchRules) ?? -1) + 1;
            obj = batchRules.Parent ?? throw new NotSupportedException("MPX Batch Rule Set VM had no parent!");
        }

        name = BaseManager.ResolveName((IFileNode) obj!.DataModel!, name);
        var dm = new MPZBatchRulesDM(name);
        var newBatchRulesVM = new MPZBatchRulesVM(dm);
        // Any PropertyChanged on the parent makes the new rule set raise a notification named
        // CreateNewBatchRules.
        obj.PropertyChanged += (_, _) => newBatchRulesVM.OnPropertyChanged("CreateNewBatchRules");
        obj.AddAndLinkChild(newBatchRulesVM, insertIndex);

        // The new set gets one inclusion rule: the rule command accepts an MPZBatchRulesVM, so the
        // rule is added as the set's child.
        CreateNewBatchInclusionRuleCommand.Execute(newBatchRulesVM);

        // Invoke blocks until the delegate runs at Background priority, after pending
        // higher-priority work. It deselects that first rule, selects the set and starts rename.
        // Without a current application the block is skipped.
        Application.Current?.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
        {
            newBatchRulesVM.Children[0].IsSelected = false;
            newBatchRulesVM.IsSelected = true;
            newBatchRulesVM.RenameCommand.Execute(Manager);
        }));
    }

    /// <summary>
    /// Accepts a batch-rules subfolder or an existing file list, inserting right after the list
    /// when one is given.
    /// </summary>
    private void CreateNewBatchFileList(TreeViewItemVM? obj)
    {
        if (!CanCreateNewBatchFileList(obj))
        {
            return;
        }

        var name = GTLangUtil.GetTranslation("Batch_Screen_NewBatchFileListName");
        var insertIndex = -1;

        var childParent = obj as MPZBatchFileListVM;
        if (childParent != null)
        {
            insertIndex = (childParent.Parent?.Children.IndexOf(childParent) ?? -1) + 1;
            obj = childParent.Parent ?? throw new NotSupportedException("MPX FileList VM had no parent!");
        }

        name = BaseManager.ResolveName((IFileNode) obj!.DataModel!, name);
        // A new file list starts with exactly one entry in Files.
        var dataModel = new MPZBatchFileListDM(name)
        {
            Files = new ObservableCollection<MPZBatchFileListEntryDM>{new("")}
        };
        var newBatchFileListVM = new MPZBatchFileListVM(dataModel);
        obj.AddAndLinkChild(newBatchFileListVM, insertIndex);
        newBatchFileListVM.RenameCommand.Execute(Manager);
    }

    /// <summary>
    /// Accepts a filter subfolder or a filter that has a parent; CanAddFilter rejects a parentless
    /// filter, so the parent lookup below always succeeds.
    /// </summary>
    private void AddFilter(TreeViewItemVM? obj)
    {
        if (!CanAddFilter(obj))
        {
            return;
        }

        var name = GTLangUtil.GetTranslation("Filter_Screen_NewFilterName");
        var insertIndex = -1;

        var childParent = obj as MPZFilterVM;
        if (childParent != null)
        {
            insertIndex = (childParent.Parent?.Children.IndexOf(childParent) ?? -1) + 1;
            obj = childParent.Parent ??
                  throw new NotSupportedException("MPX Filter VM had no parent!");
        }

        name = BaseManager.ResolveName((IFileNode) obj!.DataModel!, name);
        var dm = new MPZFilterDM(name);
        var newFilterVm = new MPZFilterVM(dm);
        obj.AddAndLinkChild(newFilterVm, insertIndex);
        newFilterVm.RenameCommand.Execute(Manager);
    }

    private void CreateNewBatchExcludeRule(TreeViewItemVM? obj)
    {
        CreateNewBatchRule(obj, "Batch_Screen_NewBatchExcludeRuleName", RuleKind.ExcludeRule);
    }

    private void CreateNewBatchIncludeRule(TreeViewItemVM? obj)
    {
        CreateNewBatchRule(obj, "Batch_Screen_NewBatchIncludeRuleName", RuleKind.IncludeRule);
    }

    /// <summary>
    /// Starts the language-specific help executable in the application's base directory. With
    /// CurrentLang "de" the file is ModelProcessorHelpDE.exe; a null language falls back to EN. If
    /// the file does not exist, nothing happens.
    /// </summary>
    private void OpenHelp(string? obj)
    {
        if (!CanOpenHelp(obj))
        {
            return;
        }

        var currentDir = AppDomain.CurrentDomain.BaseDirectory;
        var langKey = (GTLangUtil.CurrentLang ?? "en").ToUpper();
        var fileInfo = new FileInfo(Path.Combine(currentDir, "ModelProcessorHelp" + langKey + ".exe"));
        if (!File.Exists(fileInfo.FullName))
        {
            return;
        }
        // Shell execution starts the help as its own process; with UseShellExecute true, the
        // output streams cannot be redirected.
        var start = new ProcessStartInfo
        {
            FileName = fileInfo.FullName,
            WindowStyle = ProcessWindowStyle.Normal,
            UseShellExecute = true,
            RedirectStandardError = false,
            WorkingDirectory = currentDir,
            RedirectStandardOutput = false
        };
        // Adding the cmd argument
        if (obj != null)
        {
            // The help key becomes the only argument with .html appended, so key Filter gives
            // Filter.html.
            var cmdArg = obj;
            start.Arguments = cmdArg + ".html";
        }

        Process.Start(start);
    }

    /// <summary>
    /// Shared by the include and exclude commands. On a rule set, index -1 is passed. On an
    /// existing rule, the new rule goes right after it: a rule at index 1 gives index 2. If the
    /// clicked rule is not among its parent's children, nothing is added.
    /// </summary>
    private void CreateNewBatchRule(TreeViewItemVM? obj, string nameKey, RuleKind kind)
    {
        var index = -1;
        if (!CanCreateNewBatchRule(obj))
        {
            return;
        }

        if (obj is BatchRuleVM rule)
        {
            var parent = rule.Parent;
            index = parent?.Children.IndexOf(obj) ?? -1;
            if (index == -1)
            {
                return;
            }

            obj = parent;
            index++;
        }

        // The description is the translated default text for the chosen kind.
        var newRule = new BatchRuleVM(new BatchRuleDM { Kind = kind, Description = GTLangUtil.GetTranslation(nameKey) });
        obj!.AddAndLinkChild(newRule, index);
        // Unlike the other create methods, this one raises an ItemAddedOrRemoved undo entry from
        // the new rule and does not start rename.
        newRule.RaiseUndoRedoEntryCreated(new UndoRedoEntryCreatedEventArgs(new ItemAddedOrRemovedEntry("ItemAddedOrRemoved", string.Empty)));
    }

    private bool CanCreateNewActionList(TreeViewItemVM? obj)
    {
        return obj is MPZTaskListSubfolderVM or MPZTaskListRootVM;
    }

    private bool CanCreateNewBatchRules(TreeViewItemVM? obj)
    {
        return obj is MPZBatchRulesSubfolderVM or MPZBatchRulesVM;
    }

    private bool CanCreateNewBatchFileList(TreeViewItemVM? obj)
    {
        return obj is MPZBatchRulesSubfolderVM or MPZBatchFileListVM;
    }

    /// <summary>
    /// The Parent pattern excludes parentless filters, which CurrentFilterIsAnonymous treats as
    /// anonymous.
    /// </summary>
    private bool CanAddFilter(TreeViewItemVM? obj)
    {
        return obj is MPZFilterSubfolderVM or MPZFilterVM { Parent: not null };
    }

    private bool CanCreateNewBatchRule(TreeViewItemVM? obj)
    {
        return obj is MPZBatchRulesVM or BatchRuleVM;
    }

    private bool CanOpenHelp(string? obj)
    {
        return obj is not null;
    }

    /// <summary>
    /// On the project root the new folder uses MPZSubfolderDM. On any other folder it uses a fresh
    /// instance of that folder's data model type. The name is resolved against the source data
    /// model and assigned after the view model is built.
    /// </summary>
    private void AddFolder(TreeViewItemVM? obj)
    {
        if (!CanAddFolder(obj))
        {
            return;
        }

        AbsMPZNodeDM source;
        if (obj is MPZRootNodeVM root)
        {
            source = root.DataModel;
        }
        else
        {
            source = (AbsMPZNodeDM) obj!.DataModel!;
        }

        var name = GTLangUtil.GetTranslation("ProjectScreen_NewFolderName");
        IMpzVmManager manager = MpzVmManager.GetInstance();
        AbsMPZNodeDM dm;

        if (source is MPZRootNodeDM)
        {
            dm = manager.CreateNewDmInstance<AbsMPZNodeDM>(typeof(MPZSubfolderDM));
        }
        else
        {
            dm = manager.CreateNewDmInstance<AbsMPZNodeDM>(source.GetType());
        }

        name = BaseManager.ResolveName(source, name);

        TreeViewItemVM vm = manager.DataModelToViewModel(dm);
        dm.FileName = name;
        // The folder is added through Children directly rather than AddAndLinkChild. Undo entries
        // it raises go to the parent's handler unless the folder is already subscribed.
        obj!.Children.Add(vm);
        obj.IsExpanded = true;
        if (!vm.IsUndoRedoSubscribed)
        {
            vm.UndoRedoEntryCreated += obj.OnUndoRedoEntryCreated;
        }

        // The selection switch is kept out of undo history; only the add and the later rename can
        // create entries. With no node selected, the new folder is simply selected.
        UndoContainer.ShouldBeUndoEntryIgnored = true;
        CurrentSelectedTreeNode?.IsSelected = false;
        vm.IsSelected = true;
        UndoContainer.ShouldBeUndoEntryIgnored = false;

        vm.RenameCommand.Execute(Manager);
    }

    private bool CanAddFolder(TreeViewItemVM? obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj.IsMpzFolder;
    }

    /// <summary>
    /// True only for a task prototype while an action or action folder is selected. The section
    /// holding the node decides which prototype flag applies, checked as header, body, footer,
    /// resources. An action node in none of these throws, and the exception leaves CanExecute.
    /// </summary>
    private bool CanAddAction(IPaletteObject? obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (CurrentSelectedTreeNode == null)
        {
            return false;
        }

        if (obj is not TaskPrototype taskProto)
        {
            return false;
        }

        if (CurrentSelectedTreeNode.IsAction || CurrentSelectedTreeNode.IsActionFolder)
        {
            if (CurrentSelectedTreeNode.IsInTaskHeader)
            {
                return taskProto.CanBeAddedToHeader;
            }

            if (CurrentSelectedTreeNode.IsInTaskBody)
            {
                return taskProto.CanBeAddedToBody;
            }

            if (CurrentSelectedTreeNode.IsInTaskFooter)
            {
                return taskProto.CanBeAddedToFooter;
            }

            if (CurrentSelectedTreeNode.IsInTaskResources)
            {
                return taskProto.CanBeAddedToResources;
            }

            throw new NotSupportedException("Encountered an action node that was neither in actionHead, nor actionBody, nor actionFooter, nor actionResources");
        }

        return false;
    }

    /// <summary>
    /// Climbs from the selection past action nodes to the first non-action ancestor. If that is a
    /// task group, the selection is cleared and the prototype is added with index -1 and assignment
    /// activated. An action folder reached this way is expanded.
    /// </summary>
    private void AddAction(IPaletteObject? obj)
    {
        if (!CanAddAction(obj))
        {
            return;
        }

        TreeViewItemVM? curNode = CurrentSelectedTreeNode;
        while (curNode.IsAction)
        {
            curNode = curNode.Parent;
        }

        if (curNode is AbsTaskGroupVM task)
        {
            CurrentSelectedTreeNode.IsSelected = false;
            task.AddNewAction((TaskPrototype) obj, insertAtIndex: -1, activateAssignment: true);
        }

        if (curNode.IsActionFolder)
        {
            curNode.IsExpanded = true;
        }
    }

    /// <summary>
    /// Goes through the property setter so a settings node gets the same listener rewiring and
    /// command refresh as any other selection.
    /// </summary>
    internal void UpdateSelectedSettingsNode(TreeViewItemVM settingsNode)
    {
        CurrentSelectedTreeNode = settingsNode;
    }

    /// <summary>
    /// Setting the same node returns early, so a listener is never attached twice. The old node
    /// stops being watched and leaves renaming mode; the selection is mirrored into the first root
    /// element and stored without an undo entry. Commands are refreshed, then the new node is
    /// watched.
    /// </summary>
    public TreeViewItemVM? CurrentSelectedTreeNode
    {
        get => _currentSelectedTreeNode;
        set
        {
            if (Equals(value, _currentSelectedTreeNode))
            {
                return;
            }

            if (_currentSelectedTreeNode != null)
            {
                _currentSelectedTreeNode.PropertyChanged -= CurrentSelectedTreeNodeOnPropertyChanged;
                _currentSelectedTreeNode.RenamingMode = false;
            }

            ((MPZRootNodeVM) _projectRoot.RootElements[0]).CurrentSelectedItem = value;

            if (IsActivePage && CurrentSelectedTreeNode != value && value == null)
            {
                _ = CurrentSelectedTreeNode;
            }

            SetPropertyWithoutUndoEntry(ref _currentSelectedTreeNode, value);

            NotifyCurrentNodeCommandsChanged();

            if (_currentSelectedTreeNode != null)
            {
                _currentSelectedTreeNode.PropertyChanged += CurrentSelectedTreeNodeOnPropertyChanged;
            }
        }
    }

    public TreeViewItemVM? PreviouslySelectedTreeNode
    {
        get => _previouslySelectedTreeNode;
        // SetProperty raises PropertyChanged, which the navigate-back command listens for.
        set => SetProperty(ref _previouslySelectedTreeNode, value);
    }

    /// <summary>
    /// Built on first read; its listener on this page's PropertyChanged is attached only then. It
    /// refreshes availability when either selection property changes, or when a null or blank name
    /// reports all properties changed.
    /// </summary>
    public ICommand NavigateBackCommand
    {
        get
        {
            if (_navigateBackCommand == null)
            {
                _navigateBackCommand = new RelayCommand(NavigateBack, CanNavigateBack);
                PropertyChanged += (_, e) =>
                {
                    if (string.IsNullOrWhiteSpace(e.PropertyName) || "PreviouslySelectedTreeNode".Equals(e.PropertyName) || "CurrentSelectedTreeNode".Equals(e.PropertyName))
                    {
                        _navigateBackCommand.NotifyCanExecuteChanged();
                    }
                };
            }

            return _navigateBackCommand;
        }
    }

    /// <summary>
    /// Leaves an anonymous filter: the current node is deselected and cleared, then a switch to the
    /// task page is requested with the remembered node as the new selection. The current node is
    /// already null, so the event's previous item is null. The remembered node is cleared
    /// afterwards.
    /// </summary>
    private void NavigateBack()
    {
        if (CanNavigateBack())
        {
            _ = CurrentSelectedTreeNode;
            if (CurrentSelectedTreeNode != null)
            {
                CurrentSelectedTreeNode.IsSelected = false;
            }

            CurrentSelectedTreeNode = null;
            OnSwitchPage(typeof(TaskPageVM), PreviouslySelectedTreeNode, CurrentSelectedTreeNode);
            PreviouslySelectedTreeNode = null;
        }
    }

    /// <summary>
    /// Needs a remembered node and a current selection that is a filter without a parent.
    /// </summary>
    private bool CanNavigateBack()
    {
        return PreviouslySelectedTreeNode != null && CurrentFilterIsAnonymous();
    }

    protected bool CurrentFilterIsAnonymous()
    {
        var node = CurrentSelectedTreeNode;

        return node is MPZFilterVM && node.Parent == null;
    }

    /// <summary>
    /// Empty here; the setter attaches it to the selected node, so an override sees that node's
    /// property changes.
    /// </summary>
    protected virtual void CurrentSelectedTreeNodeOnPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// Called after every selection change; the two batch-rule commands and the help command are
    /// not refreshed here.
    /// </summary>
    protected virtual void NotifyCurrentNodeCommandsChanged()
    {
        DeleteNodeCommand.NotifyCanExecuteChanged();
        AddTaskCommand.NotifyCanExecuteChanged();
        DeleteFilterCommand.NotifyCanExecuteChanged();

        AddFilterCommand.NotifyCanExecuteChanged();
        AddFolderCommand.NotifyCanExecuteChanged();
        CreateNewActionListCommand.NotifyCanExecuteChanged();
        CreateNewBatchRulesCommand.NotifyCanExecuteChanged();
        CreateNewBatchFileListCommand.NotifyCanExecuteChanged();
    }

    public RelayCommand<TreeViewItemVM?> DeleteNodeCommand { get; }
    public RelayCommand<IPaletteObject?> AddTaskCommand { get; }
    public RelayCommand<TreeViewItemVM?> DeleteFilterCommand { get; }
    public RelayCommand<TreeViewItemVM?> AddFilterCommand { get; }
    public RelayCommand<TreeViewItemVM?> AddFolderCommand { get; }
    public RelayCommand<TreeViewItemVM?> CreateNewActionListCommand { get; }
    public RelayCommand<TreeViewItemVM?> CreateNewBatchRulesCommand { get; }
    public RelayCommand<TreeViewItemVM?> CreateNewBatchInclusionRuleCommand { get; }
    public RelayCommand<string?> OpenHelpCommand { get; }
    public RelayCommand<TreeViewItemVM?> CreateNewBatchExclusionRuleCommand { get; }
    public RelayCommand<TreeViewItemVM?> CreateNewBatchFileListCommand { get; }

    /// <summary>
    /// A null node is never deletable; otherwise the node's CanBeDeleted decides.
    /// </summary>
    private bool CanDeleteNode(TreeViewItemVM? obj)
    {
        return obj is {CanBeDeleted: true};
    }

    private bool CanDeleteFilter(TreeViewItemVM? obj)
    {
        return CanDeleteNode(obj) && obj is MPZFilterVM { CanBeDeleted: true };
    }

    /// <summary>
    /// Null in this class. It is passed to every rename; when non-null, it lets DeleteNode ask the
    /// data model whether deletion may go ahead.
    /// </summary>
    protected virtual IPathManager? Manager
    {
        get { return null; }
    }

    /// <summary>
    /// When the node holds an MPZ data model and a manager exists, the data model's OnDelete may
    /// cancel the deletion or disallow undo for it; otherwise undo stays allowed.
    /// </summary>
    private void DeleteNode(TreeViewItemVM? obj)
    {
        if (!CanDeleteNode(obj))
        {
            return;
        }

        var undo = true;

        // potentially cancel deletion and display a notification
        if (obj is
            { 
                DataModel: AbsMPZNodeDM dm     // must be MPZ node
            }
            && Manager is not null)
        {
            var args = new NodeDeleteEventArgs(Manager);
            dm.OnDelete(args);
            if (args.Cancel)
            {
                return;
            }

            undo = args.AllowUndoRedo;
        }

        // Selection moves to the parent before removal with undo recording switched off, so the
        // selection change never becomes an undo entry; recording is switched back on only when
        // the delete handler allowed undo, and otherwise it stays off until the node is removed.
        UndoContainer.ShouldBeUndoEntryIgnored = true;

        var parent = obj.Parent;
        if (parent is not null)
        {
            parent.IsSelected = true;
        }

        obj.IsSelected = false;
        if (undo)
        {
            UndoContainer.ShouldBeUndoEntryIgnored = false;
        }

        obj.Parent!.Children.Remove(obj);
        UndoContainer.ShouldBeUndoEntryIgnored = false;
    }

    /// <summary>
    /// All three must hold: a selection exists, the node can be renamed, and its rename command
    /// accepts the page's manager.
    /// </summary>
    public bool CanRename()
    {
        return CurrentSelectedTreeNode != null &&
               CurrentSelectedTreeNode.CanBeRenamed &&
               CurrentSelectedTreeNode.RenameCommand.CanExecute(Manager);
    }

    public void Rename()
    {
        if (CanRename())
        {
            CurrentSelectedTreeNode!.RenameCommand.Execute(Manager);
        }
    }

    public event SwitchPageEventHandler SwitchPage;

    /// <summary>
    /// Raised with this page as sender; previouslySelectedItem defaults to null when not given.
    /// </summary>
    public void OnSwitchPage(Type pageType, TreeViewItemVM? newSelectedItem,  TreeViewItemVM?  previouslySelectedItem = null)
    {
        SwitchPage?.Invoke(this, new SwitchPageEventArgs(pageType, newSelectedItem, previouslySelectedItem));
    }

    public GTStatusBarVM StatusBarVM
    {
        get { return _statusBarVm; }
        set => _statusBarVm = value;
    }
}
