/*
 * Ties the application window to its project data: the view model owns one DataManager and a tree
 * of MPZ view models built from its root, and exposes six page view models built over that tree.
 * Any operation that replaces the data (new, load, example) builds a fresh root view model, then
 * calls RebuildMenuItems to recreate the pages, then clears the four per-page undo containers and
 * resets the unsaved flag. Page switches requested by pages arrive through their SwitchPage events
 * and move the menu selection, while the hamburger menu selection sets MainWindowPage, which
 * notifies every page of the change. Save, export and import go through file dialogs unless a path
 * is passed in, and known I/O and XML failures are reported to ErrorHandler instead of being
 * thrown. Notifications and settings changes arrive as WeakReferenceMessenger messages, and log
 * output from Info level upward is routed to the current run page through an NLog target.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using CommunityToolkit.Mvvm.Messaging;
using LogTree;
using Microsoft.Win32;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.CommonSource.Managers.Server;
using ModelProcessor.CommonSource.MPDialogs;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.License;
using ModelProcessor.Messages.Default;
using ModelProcessor.MPMessageBox;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.UI.Controls;
using ModelProcessor.UI.Controls.MPZImportDialog;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessor.Updater;
using ModelProcessorControls;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;
using NLog;
using MahApps.Metro.Controls;
using CyraRel.Exceptions;
using MTE;
using NLog.Targets;

namespace ModelProcessor.ViewModels;

/// <summary>
/// Main window view model; receives notification and settings-changed messages registered in the
/// constructor, and acts as the data-manager connection handed to the project page.
/// </summary>
public class MainViewModel : ModelBase, IDataManagerConnection,
    IRecipient<SpawnNotificationMessage>, IRecipient<SettingsChangedMessage>
{
    /// <summary>
    /// Logger used for template discovery, load, import and settings-file messages.
    /// </summary>
    private readonly Logger _logger = LogManager.GetLogger("MainViewModel");
    private readonly IDispatcherWrapper _dispatcher;
    /// <summary>
    /// NLog target added to the global configuration in the constructor; RefreshRunPageFields
    /// points it at the current run page whenever that page is replaced.
    /// </summary>
    private readonly NLogAdapter nLogAdapter;

    /// <summary>
    /// Holds the project data; readonly, so the same instance is reused and only its contents
    /// change across new, load and example operations.
    /// </summary>
    private readonly DataManager _dataManager;
    internal IMPMessageBox MessageBox;

    private readonly GTStatusBarVM _statusBarVM;

    private IUpdaterClient _webClient = null!;
    private IUpdater _updater = null!;

    /// <summary>
    /// Root of the view-model tree; replaced whenever the data manager's root changes, and every
    /// page is built from it, so a new root has no effect on the pages until RebuildMenuItems runs.
    /// </summary>
    private MPZRootNodeVM _mpzRoot = null!;

    private int _selectedMenuIndex;
    private string _creoWorkingDir;
    private string _creoModelFile;

    /// <summary>
    /// Backing field for Viewless; false when the window is shown, true for headless runs such as
    /// tests or batch use.
    /// </summary>
    private readonly bool _viewless;

    /// <summary>
    /// Shared with the status bar view model, which receives this same instance in the constructor.
    /// </summary>
    private ObservableCollection<NotificationMessageVM> _notifications;
    private ProjectPageVM _projectPage;
    private TaskPageVM _taskPage;
    private FiltersPageVM _filtersPage;
    private BatchPageVM _batchPage;
    private RunPageVM _runPage;
    private GlobalSettingsPageVM _globalSettingsPage;
    private HamburgerMenuIconItem _selectedMenuItem;
    private HamburgerMenuIconItem _selectedOptionItem;
    private object _mainWindowPage;
    public readonly int MSecDelay = 300;
    private string _windowTitle;

    /// <summary>
    /// Setup order matters: the version string is needed to create the DataManager, the
    /// notification list must exist before the status bar, and the data manager, settings and root
    /// view model must exist before RebuildMenuItems builds the pages. An object initializer on the
    /// caller's side runs after this body, so its ErrorHandler value replaces any handler assigned
    /// here.
    /// </summary>
    public MainViewModel(IDispatcherWrapper dispatcher, bool viewless = false, DataManager? overrideDataManager = null)
    {
        // Keeps only the part before the first hyphen of the product version, so "2.5.1-beta+abc"
        // becomes "2.5.1"; a missing version yields "NULL".
        AppVersion = (FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion ??
                      "NULL").Split('-', 2)[0];
        _windowTitle = "";
        // The null-forgiving operator means the executing assembly is expected to carry
        // VersionChannelAttribute.
        CurrentChannel = Assembly.GetExecutingAssembly().GetCustomAttribute<VersionChannelAttribute>()!.Channel;

        _dispatcher = dispatcher;
        // Goes through the private init accessor, which for true also installs the headless error
        // handler; for false it returns early because the field already holds false.
        Viewless = viewless;
        if (Viewless)
        {
            ErrorHandler = new ErrorHandlerHeadless();
        }


        _notifications = new ObservableCollection<NotificationMessageVM>();
        // Every add or remove in the list raises a change notification for the Notifications
        // property itself.
        _notifications.CollectionChanged += OnNotificationsCollectionChanged;

        _statusBarVM = new GTStatusBarVM(_notifications)
        {
            Channel = CurrentChannel,
            DeveloperVersion = DeveloperVersion
        };

        // A test or host can inject its own DataManager; only a newly created one gets an error
        // handler chosen by the headless flag here.
        _dataManager = overrideDataManager ?? new DataManager(AppVersion)
        {
            ErrorHandler = Viewless ? new ErrorHandlerHeadless() : new ErrorHandler()
        };
        // Creates an empty project so GetRoot has data before the root view model is built below.
        _dataManager.CreateNew();

        // The layout prints the level in brackets followed by the message, with any exception text
        // appended.
        nLogAdapter = new NLogAdapter()
        {
            Name = "LogScreen",
            Layout = "[${level}] ${message:withexception=true}"
        };
        LogManager.Configuration?.AddTarget(nLogAdapter);
        // Routes Info, Warn, Error and Fatal events to the adapter; ReconfigExistingLoggers
        // applies the new rule to loggers that already exist, including this class's own.
        LogManager.Configuration?.AddRule(NLog.LogLevel.Info, NLog.LogLevel.Fatal, nLogAdapter);
        LogManager.ReconfigExistingLoggers();

        // Settings must exist before RestoreSettingsFromDisk, which iterates its pages, and before
        // the page view models, which all receive it.
        Settings = new MPSettings()
        {
            License = License,
        };
        // Overwrites each settings page's defaults with its config file where that file loads;
        // failures keep defaults.
        RestoreSettingsFromDisk();


        _mpzRoot = new MPZRootNodeVM(_dataManager.GetRoot());
        // Feature templates are loaded from a folder next to the executable; an empty result is
        // logged as an error but the constructor carries on.
        TemplateStore = new MTE.MTEStore();
        var templateDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeatureTemplates");
        TemplateStore.LoadAllMTEFiles(templateDir);
        if (TemplateStore.FeatureTemplates.Count == 0)
        {
            _logger.Error("Could not find any feature templates in {path}", templateDir);
        }
        else
        {
            _logger.Debug("Found {num} feature templates in {path}", TemplateStore.FeatureTemplates.Count, templateDir);
        }

        // First build of all pages; RunPage is still null here, so no previous program log is
        // carried over.
        RebuildMenuItems();

        // Registers with the weak-reference messenger so these two message types reach the Receive
        // overloads below.
        WeakReferenceMessenger.Default.Register<SpawnNotificationMessage>(this);
        WeakReferenceMessenger.Default.Register<SettingsChangedMessage>(this);
    }

    public MTEStore TemplateStore { get; }

    /// <summary>
    /// Yields all six pages in a fixed order; the first five positions match the index used by
    /// OnSwitchToPage for SelectedMenuIndex.
    /// </summary>
    public IEnumerable<AbsPageVM> Pages
    {
        get
        {
            yield return ProjectPage;
            yield return TaskPage;
            yield return FiltersPage;
            yield return BatchPage;
            yield return RunPage;
            yield return GlobalSettingsPage;
        }
    }

    /// <summary>
    /// Reads and writes through Settings; the init accessor is meant for an object initializer,
    /// which runs after the constructor has created Settings.
    /// </summary>
    public IGTLicenseManager? License
    {
        get => Settings?.License;
        init => Settings.License = value;
    }

    public bool ShouldCreateNew { get; set; }

    public VersionChannel CurrentChannel { get; }

    public MPSettings Settings { get; }

    /// <summary>
    /// Always set in the constructor; the throw only guards against a null field.
    /// </summary>
    public GTStatusBarVM StatusBarVM => _statusBarVM ?? throw new ArgumentNullException();


    internal UpdateHandler? UpdateHandler { get; private set; }

    /// <summary>
    /// Shuts down the server first, then starts the downloaded installer only if the update handler
    /// reports an installation as scheduled; without an update check UpdateHandler is null and
    /// nothing launches.
    /// </summary>
    public void CheckScheduling()
    {
        ServerManager.ShutdownServer();
        if (UpdateHandler?.IsInstallationScheduled is true)
        {
            UpdateHandler.LaunchSetup();
        }
    }

    /// <summary>
    /// Starts a fresh update check on the channel from the settings; called again when the
    /// UpdateChannel setting changes, which replaces the client, handler and updater.
    /// </summary>
    internal void UpdateExplorer()
    {
        _webClient = new UpdaterClient(_dispatcher);
        var updatePath = _dataManager.TempPath;
        // Falls back to the system temp folder when the data manager has no temp path.
        if (string.IsNullOrEmpty(updatePath))
        {
            updatePath = Path.GetTempPath();
        }

        UpdateHandler = new UpdateHandler(_webClient, updatePath, _dispatcher) { License = License };
        _updater = new VersionUpdater(_webClient, AppVersion, Settings.ModelProcessorSettings.UpdateChannel, updatePath,
            LogManager.GetLogger("VersionUpdater"));
        // The handler's notification method runs when the updater reports an update, before the
        // check below is started.
        _updater.UpdateIsAvailable += UpdateHandler.CreateUpdateNotification;
        _updater.AsyncUpdate(AppVersion);
    }

    public bool IsUpdateAvailable { get; set; }




    [Obsolete("The root should not be queried directly")]
    public MPZRootNodeVM MPZRoot => _mpzRoot;

    /// <summary>
    /// Only replaces the root view model; the pages keep the previous root until RebuildMenuItems
    /// is called.
    /// </summary>
    [Obsolete("Only to be called by unit tests after loading mock data!")]
    internal void RebuildVmsAfterLoadingMockData()
    {
        _mpzRoot = new MPZRootNodeVM(Manager.GetRoot());
    }

    /// <summary>
    /// Exposes the same data manager through its XML provider interface.
    /// </summary>
    internal IDataProvider<XmlWriter, XmlReader> Manager => _dataManager;











    /// <summary>
    /// Detaches OnSwitchToPage from each non-null page, so a replaced page can no longer move the
    /// selection.
    /// </summary>
    private void UnsubscribePage(params AbsPageVM?[] viewModels)
    {
        foreach (var viewModel in viewModels)
        {
            if (viewModel is not null)
            {
                viewModel.SwitchPage -= OnSwitchToPage;
            }
        }
    }

    /// <summary>
    /// Attaches OnSwitchToPage to each non-null page; paired with UnsubscribePage in the page
    /// setters.
    /// </summary>
    private void SubscribePage(params AbsPageVM?[] viewModels)
    {
        foreach (var viewModel in viewModels)
        {
            if (viewModel is not null)
            {
                viewModel.SwitchPage += OnSwitchToPage;
            }
        }
    }




    /// <summary>
    /// Handles a page's request to show another page: the target is found by type among the first
    /// five pages, its tree selection is moved to the requested node, and the menu index is set to
    /// that page's position.
    /// </summary>
    private void OnSwitchToPage(object? sender, SwitchPageEventArgs args)
    {
        // Pairs each page with its index, for example a TaskPageVM target gives (TaskPage, 1);
        // GlobalSettingsPage is not in this list, so a request for it, or any unmatched type,
        // gives the default tuple (null, 0).
        var page = (
            from viewModel
                in new AbsPageVM[] { ProjectPage, TaskPage, FiltersPage, BatchPage, RunPage }
                .Select((m, i) => (m, i))
            where args.PageType.IsInstanceOfType(viewModel.Item1)
            select viewModel
        ).FirstOrDefault();

        // Clears the old highlight on the target page before storing the new and previous nodes on
        // it.
        if (page.Item1 is { } oldPage)
        {
            if (oldPage.CurrentSelectedTreeNode != null)
            {
                oldPage.CurrentSelectedTreeNode.IsSelected = false;
            }

            oldPage.CurrentSelectedTreeNode = args.NewSelectedItem;
            oldPage.PreviouslySelectedTreeNode = args.PreviouslySelectedItem;
        }

        // With no match the index falls back to 0, the first menu entry.
        SelectedMenuIndex = page.Item2;
        // The new node is selected and expanded even when no page matched.
        args.NewSelectedItem.IsSelected = true;
        args.NewSelectedItem.IsExpanded = true;
    }

    /// <summary>
    /// Each page setter follows the same order: ignore an equal value, unsubscribe the old page,
    /// store and raise the change, then subscribe the new page.
    /// </summary>
    public ProjectPageVM ProjectPage
    {
        get => _projectPage;
        private set
        {
            if (Equals(ProjectPage, value)) return;
            if (ProjectPage != null) UnsubscribePage(ProjectPage);
            SetProperty(ref _projectPage, value);
            SubscribePage(ProjectPage);
        }
    }

    public TaskPageVM TaskPage
    {
        get => _taskPage;
        private set
        {
            if (Equals(TaskPage, value)) return;
            if (TaskPage != null) UnsubscribePage(TaskPage);
            SetProperty(ref _taskPage, value);
            SubscribePage(TaskPage);
        }
    }

    public FiltersPageVM FiltersPage
    {
        get => _filtersPage;
        private set
        {
            if (Equals(FiltersPage, value)) return;
            if (FiltersPage != null) UnsubscribePage(FiltersPage);
            SetProperty(ref _filtersPage, value);
            SubscribePage(FiltersPage);
        }
    }

    public BatchPageVM BatchPage
    {
        get => _batchPage;
        private set
        {
            if (Equals(BatchPage, value)) return;
            if (BatchPage != null) UnsubscribePage(BatchPage);
            SetProperty(ref _batchPage, value);
            SubscribePage(BatchPage);
        }
    }

    public RunPageVM RunPage
    {
        get => _runPage;
        private set
        {
            if (Equals(RunPage, value)) return;
            if (RunPage != null) UnsubscribePage(RunPage);
            SetProperty(ref _runPage, value);
            SubscribePage(RunPage);
            // The run page additionally gets the current Creo paths, the headless flag and the
            // NLog adapter link.
            RefreshRunPageFields(RunPage);
        }
    }

    public GlobalSettingsPageVM GlobalSettingsPage
    {
        get => _globalSettingsPage;
        private set
        {
            if (Equals(GlobalSettingsPage, value)) return;
            if (GlobalSettingsPage != null) UnsubscribePage(GlobalSettingsPage);
            SetProperty(ref _globalSettingsPage, value);
            SubscribePage(GlobalSettingsPage);
        }
    }

    /// <summary>
    /// These four folders are read from whichever root is current, so they change with every
    /// rebuild.
    /// </summary>
    public MPZTaskListSubfolderVM TaskListRootFolder => _mpzRoot.TaskListRootFolder;

    public MPZFilterSubfolderVM FilterRootFolder => _mpzRoot.FilterRootFolder;

    public MPZBatchRulesSubfolderVM BatchRulesRootFolder => _mpzRoot.BatchRulesRootFolder;

    public MPZIconsSubfolderVM IconRootFolder => _mpzRoot.IconRootFolder;

    /// <summary>
    /// Recreates every page over the current root; called after each data replacement and once from
    /// the constructor.
    /// </summary>
    public void RebuildMenuItems()
    {
        // Guard for a root that was never built.
        if (_mpzRoot is null)
            return;

        // A fresh container shared by the run page and the global settings page; it is not one of
        // the four cleared by ResetUndoEntries.
        var container = new UndoRedoContainer("Container");
        // Keeps the old run page's program log, so log text survives a rebuild.
        var log = RunPage?.ProgramLog;
        // The run page is built first because the task page receives it in its constructor.
        RunPage = new RunPageVM(_mpzRoot, Manager, Settings, StatusBarVM,
            LogManager.GetLogger("RunPageVM"), _dispatcher, container, _dataManager, log)
        {
            Headless = Viewless
        };
        // The four page containers are properties created once per instance, so undo history lives
        // across rebuilds until ResetUndoEntries clears it.
        TaskPage = new TaskPageVM(_mpzRoot, Settings, StatusBarVM, _dispatcher, RunPage, TaskPageUndoContainer,
            _dataManager);
        ProjectPage = new ProjectPageVM(_mpzRoot, this, Settings, _statusBarVM, _dispatcher, ProjectPageUndoContainer,
            _dataManager);
        FiltersPage = new FiltersPageVM(_mpzRoot, Settings, StatusBarVM, FiltersPageUndoContainer, _dispatcher,
            _dataManager);
        BatchPage = new BatchPageVM(_mpzRoot, Settings, _statusBarVM, _dispatcher, BatchPageUndoContainer, _dataManager);
        // Any property change on the run page makes the first root element of the batch page's
        // project tree raise a FileName change; this needs that tree to have at least one root
        // element.
        RunPage.PropertyChanged += (s, e) =>
        {
            BatchPage.ProjectTreeRootNodes.RootElements[0].OnPropertyChanged(nameof(Tasks.TreeViewItemVM.FileName));
        };

        // An undo entry added on any of these four pages marks the project as changed.
        TaskPageUndoContainer.UndoEntryAdded += OnUndoAdd;
        ProjectPageUndoContainer.UndoEntryAdded += OnUndoAdd;
        FiltersPageUndoContainer.UndoEntryAdded += OnUndoAdd;
        BatchPageUndoContainer.UndoEntryAdded += OnUndoAdd;

        GlobalSettingsPage = new GlobalSettingsPageVM(_mpzRoot, Settings, _statusBarVM, container);

        // Recomputes the title from the currently shown page and file name.
        UpdateWindowTitle();
    }

    /// <summary>
    /// Sets HasUnsavedChanges on the first entry from a non-null sender; once set, later entries
    /// return at once.
    /// </summary>
    private void OnUndoAdd(object? sender, EventArgs e)
    {
        if (HasUnsavedChanges) return;
        if (sender is not null)
        {
            HasUnsavedChanges = true;
        }
    }

    /// <summary>
    /// Created once per MainViewModel; the pages receive these in RebuildMenuItems and
    /// ResetUndoEntries empties them.
    /// </summary>
    private UndoRedoContainer BatchPageUndoContainer { get; } =
        new("BatchPageUndoContainer");

    private UndoRedoContainer TaskPageUndoContainer { get; } =
        new("TaskPageUndoContainer");

    private UndoRedoContainer FiltersPageUndoContainer { get; } =
        new("FiltersPageUndoContainer");

    private UndoRedoContainer ProjectPageUndoContainer { get; } =
        new("ProjectPageUndoContainer");

    /// <summary>
    /// Set by undo entries and the clipboard-free paths above; cleared after a successful save,
    /// load, example load or new project.
    /// </summary>
    public bool HasUnsavedChanges { get; set; }

    /// <summary>
    /// Set by OnSwitchToPage to the position of the page that should be shown.
    /// </summary>
    public int SelectedMenuIndex
    {
        get => _selectedMenuIndex;
        set => SetProperty(ref _selectedMenuIndex, value);
    }

    /// <summary>
    /// The item's Tag holds the page element; it is shown before the selection is stored, so
    /// page-change notifications run first and the title update afterwards sees the new page.
    /// </summary>
    public HamburgerMenuIconItem SelectedMenuItem
    {
        get => _selectedMenuItem;
        set
        {
            if (Equals(SelectedMenuItem, value)) return;
            if (value?.Tag is { } page)
            {
                MainWindowPage = page;
            }

            SetProperty(ref _selectedMenuItem, value);
            UpdateWindowTitle();
        }
    }

    /// <summary>
    /// Builds the title from the shown page's own title, prefixed with the current project file
    /// when there is one; for "C:\p\proj.mpx" on a page titled "Tasks" this gives "C:\p\proj.mpx -
    /// Tasks", and the WindowTitle setter appends the product suffix.
    /// </summary>
    private void UpdateWindowTitle()
    {
        if (MainWindowPage is FrameworkElement { DataContext: AbsPageVM pageVM })
        {
            // A null or empty file name, as for a new project, leaves only the page title.
            if (!string.IsNullOrEmpty(_dataManager?.CurrentMpxFileName ?? ""))
            {
                WindowTitle = $"{_dataManager!.CurrentMpxFileName} - {pageVM.WindowTitle}";
                return;
            }

            WindowTitle = pageVM.WindowTitle;
            return;
        }
        // Content that is not an element with a page view model as DataContext gives an empty base
        // title.
        WindowTitle = "";
    }




    /// <summary>
    /// Same flow as SelectedMenuItem, for the options part of the menu.
    /// </summary>
    public HamburgerMenuIconItem SelectedOptionsItem
    {
        get => _selectedOptionItem;
        set
        {
            if (Equals(SelectedOptionsItem, value)) return;
            if (value?.Tag is { } page)
            {
                MainWindowPage = page;
            }

            SetProperty(ref _selectedOptionItem, value);
            UpdateWindowTitle();
        }
    }

    /// <summary>
    /// Holds the element shown in the main area; its DataContext is expected to be one of the page
    /// view models.
    /// </summary>
    public object MainWindowPage
    {
        get => _mainWindowPage;
        set
        {
            // The previous page is captured before the store so it can be reported as FromPage.
            var prevPage = _mainWindowPage as FrameworkElement;
            if (SetProperty(ref _mainWindowPage, value))
            {
                // Only a real change to an element whose DataContext is a page view model is
                // broadcast, and it goes to every page, not just the two involved.
                if (value is FrameworkElement { DataContext: AbsPageVM contentVM })
                {
                    foreach (var page in Pages)
                    {
                        page.OnPageChanged(this, new PageChangedEventArgs()
                        {
                            FromPage = prevPage?.DataContext as AbsPageVM,
                            ToPage = contentVM
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Delegates to the data manager, which resolves the path and may return null.
    /// </summary>
    public string? ResolveRelativePath(string relativePath)
    {
        return _dataManager.ResolveRelativePath(relativePath);
    }

    /// <summary>
    /// Replaces the project with an empty one and rebuilds the view models and pages from it.
    /// </summary>
    public void CreateNew()
    {
        _dataManager.CreateNew();
        _mpzRoot = new MPZRootNodeVM(_dataManager.GetRoot());
        RebuildMenuItems();

        // Runs the pages' commands with the new root folders as parameters, before the selection
        // reset below.
        TaskPage.CreateNewActionListCommand.Execute(_mpzRoot.TaskListRootFolder);
        FiltersPage.AddFilterCommand.Execute(_mpzRoot.FilterRootFolder);
        if (SelectedMenuItem?.Tag is FrameworkElement { DataContext: AbsPageVM currVM })
        {
            //Reset in case we have selection highlight from the previous tree
            if (currVM.CurrentSelectedTreeNode != null)
            {
                currVM.CurrentSelectedTreeNode.IsSelected = false;
            }

            // Sends the current page's view a request to switch to the project page with the new
            // root as the selected node.
            currVM.OnSwitchPage(typeof(ProjectPageVM), _mpzRoot);
        }

        //This is a bit dumb, but to set intitial selection, we have to wait until all UI components registered on PropertyChanged
        System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.ContextIdle,
            new Action(() =>
            {
                _mpzRoot.IsSelected = true;
            }));

        // Undo history of the previous project must not apply to the new one.
        ResetUndoEntries();

        HasUnsavedChanges = false;
    }

    /// <summary>
    /// Empties the four per-page containers; the shared run and settings container is not touched.
    /// </summary>
    private void ResetUndoEntries()
    {
        TaskPageUndoContainer.ClearContainer();
        BatchPageUndoContainer.ClearContainer();
        FiltersPageUndoContainer.ClearContainer();
        ProjectPageUndoContainer.ClearContainer();
    }

    /// <summary>
    /// Writes the project to its current file; with no current file it asks for one through SaveAs,
    /// which sets the name and calls back here. When closing the application, a failed or cancelled
    /// save surfaces as IOException.
    /// </summary>
    public void Save(string? file = null, bool isAppClosing = false)
    {
        // A cancelled dialog leaves the file name null and HasUnsavedChanges unchanged, which the
        // closing check below then detects.
        if (_dataManager.CurrentMpxFileName is null)
        {
            SaveAs("ProjectScreen_SaveFileDialog_Title", file);
            // No throw when there were no unsaved changes, even if the dialog was cancelled.
            if (isAppClosing && HasUnsavedChanges)
            {
                throw new IOException("Failed to save the file during application shutdown.");
            }

            return;
        }

        try
        {
            // Written as XML through a fresh writer and serializer factory.
            _dataManager.SaveMPX(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()),
                _dataManager.CurrentMpxFileName);
            if (_dataManager.CurrentMpxFileName is { } currentFile)
            {
                // Each successful save adds the file to the recent-file history.
                Settings.ModelProcessorSettings.AppendFileToHistory(new FileInfo(currentFile));
            }

            HasUnsavedChanges = false;
        }
        catch (DirectoryNotFoundException ex)
        {
            // A reported failure leaves HasUnsavedChanges as it was; the rethrow during shutdown
            // keeps the original exception as inner exception.
            ErrorHandler.ReportDirectoryNotFound(ex);
            if (isAppClosing)
            {
                throw new IOException("Failed to save the file during application shutdown. Directory not found.", ex);
            }

        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
            if (isAppClosing)
            {
                throw new IOException(
                    "Failed to save the file during application shutdown due to insufficient permissions.", ex);
            }
        }
    }

    /// <summary>
    /// Public entry point using the Save As title; a call with one string resolves to this
    /// overload.
    /// </summary>
    public void SaveAs(string? file = null)
    {
        SaveAs("ProjectScreen_SaveAsFileDialog_Title", file);
    }

    /// <summary>
    /// Sets the project file name either from fileToSave or from the dialog, then calls Save, which
    /// now takes the writing branch because the name is no longer null.
    /// </summary>
    public void SaveAs(string dialogTitleKey, string? fileToSave = null)
    {
        // The dialog is always created; it is shown only when no file is given, suggesting the
        // project name with an mpx extension.
        SaveFileDialog dlg = new()
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            CreatePrompt = false,
            DefaultExt = "mpx",
            DereferenceLinks = true,
            FileName = _mpzRoot.ProjectName,
            Filter = GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_Format") + "|*.mpx|" +
                     GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            OverwritePrompt = true,
            Title = GTLangUtil.GetTranslation(dialogTitleKey),
        };
        // A given path bypasses the dialog and does not update the title here.
        if (fileToSave is not null)
        {
            _dataManager.CurrentMpxFileName = fileToSave;
            Save();
        }
        else if (dlg.ShowDialog() is true)
        {
            // A cancelled dialog leaves the file name, and therefore the active file, unchanged.
            _dataManager.CurrentMpxFileName = dlg.FileName;
            Save();
            UpdateWindowTitle();
        }
    }

    /// <summary>
    /// Writes the project under another name while keeping the active file name and unsaved state:
    /// both are saved before and restored after SaveAs, so the title still shows the original file.
    /// </summary>
    public void SaveAsCopy(string? file = null)
    {
        //Inserting a temporary file name. We don't want to change the active file name when just exporting a copy
        var tmpFileName = _dataManager.CurrentMpxFileName;
        var hadUnsavedChanges = HasUnsavedChanges;
        SaveAs("ProjectScreen_SaveAsCopyFileDialog_Title", file);
        _dataManager.CurrentMpxFileName = tmpFileName;
        HasUnsavedChanges = hadUnsavedChanges;
        UpdateWindowTitle();
    }

    /// <summary>
    /// Loads the bundled example project matching the current language, with the international one
    /// as fallback, as an unnamed project.
    /// </summary>
    public void LoadExample()
    {
        var examplesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "examples");
        // The language code is lowercased, so "DE" gives mpuser_example_de.mpx; a null language
        // gives mpuser_example_int.mpx.
        var fileName = Path.Combine(examplesFolder,
            $"mpuser_example_{GTLangUtil.CurrentLang?.ToLowerInvariant() ?? "int"}.mpx");

        if (!File.Exists(fileName))
        {
            fileName = Path.Combine(examplesFolder, $"mpuser_example_int.mpx");
        }

        try
        {
            _dataManager.LoadMPX(new DataIOReader<XmlReader>(new XmlSerializerFactory()), fileName);
            // Clearing the name makes the next save ask for a path instead of writing into the
            // examples folder.
            _dataManager.CurrentMpxFileName = null;
            // As in Load, the view models and pages are rebuilt from the loaded data.
            _mpzRoot = new MPZRootNodeVM(_dataManager.GetRoot());
            RebuildMenuItems();
            ResetUndoEntries();
            HasUnsavedChanges = false;
        }
        catch (Exception ex)
        {
            // Any load failure is logged as fatal and not shown through ErrorHandler.
            _logger.Fatal(ex, "Could not load example MPZ from {file}", fileName);
        }
    }

    /// <summary>
    /// Opens a project from a given path or a dialog; legacy MPZ files are converted to a temporary
    /// MPX first, then the view models, pages and undo history are rebuilt. Exceptions without a
    /// handler below propagate to the caller.
    /// </summary>
    public void Load(string? fileName = null)
    {
        OpenFileDialog dlg = new()
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            DefaultExt = "mpx",
            DereferenceLinks = true,
            Filter = GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_AllSupportedFormats") +
                     "|*.mpx;*.mpz|" +
                     GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_Format") + "|*.mpx|" +
                     GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatLegacy") + "|*.mpz|" +
                     GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            Title = GTLangUtil.GetTranslation("ProjectScreen_OpenFileDialog_Title")
        };
        try
        {
            // A blank or whitespace path opens the dialog; a cancelled dialog leaves fileName
            // blank and nothing is loaded.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                if (dlg.ShowDialog() is true)
                {
                    fileName = dlg.FileName;
                }
            }

            if (!string.IsNullOrWhiteSpace(fileName))
            {
                // The legacy check decides between the conversion dialog and a direct MPX load.
                if (DataManager.FileIsLegacyMpz(new FileInfo(fileName)))
                {
                    var importDialog = new MPZImportDialog(
                        new MPZImportDialogVM(
                            new FileInfo(fileName),
                            new FileInfo(Path.Combine(_dataManager.TempPath, "MPConvertedLegacyMPZ.mpx"))
                        ));
                    importDialog.ShowDialog();
                    // Null when the import dialog produced no converted file, in which case no
                    // data is loaded.
                    var convertedMpxFile = importDialog.ViewModel.NewTempMpxFile;
                    if (convertedMpxFile != null)
                    {
                        _dataManager.LoadMPX(new DataIOReader<XmlReader>(new XmlSerializerFactory()),
                            convertedMpxFile.FullName);
                        HasUnsavedChanges = false;
                        // Any behavior other than these two throws ArgumentOutOfRangeException,
                        // caught by no handler below.
                        switch (importDialog.ViewModel.OpenBehavior)
                        {
                            case MPZImportOpenBehavior.OpenAsNewProject:
                                _dataManager.CurrentMpxFileName = null;
                                break;
                            case MPZImportOpenBehavior.SaveToMpzDirectory:
                                // Replaces the last four characters, so "C:\p\proj.mpz" becomes
                                // "C:\p\proj.mpx"; an existing file there is only warned about and
                                // not written.
                                _dataManager.CurrentMpxFileName = fileName[..^4] + ".mpx";
                                if (File.Exists(_dataManager.CurrentMpxFileName))
                                {
                                    _logger.Warn("The converted file already exists: {file}",
                                        _dataManager.CurrentMpxFileName);
                                }
                                else
                                {
                                    _logger.Info("Saving converted project file to: {file}",
                                        _dataManager.CurrentMpxFileName);
                                    // Save runs with the new name, writes the file and adds it to
                                    // the history.
                                    Save();
                                }

                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        if (importDialog.ViewModel.RenameImportedMPZ)
                        {
                            _logger.Info("Renaming MPZ Project file {file} after successful conversion...", fileName);
                            // The original MPZ is kept next to itself with ".bak" appended, for
                            // example "proj.mpz.bak".
                            File.Move(fileName, fileName + ".bak");
                        }

                        _logger.Debug("Deleting converted MPX file: {file}", convertedMpxFile.FullName);
                        // The temporary converted MPX is removed once its contents are loaded.
                        convertedMpxFile.Delete();
                    }
                }
                else
                {
                    _dataManager.LoadMPX(new DataIOReader<XmlReader>(new XmlSerializerFactory()), fileName);
                    HasUnsavedChanges = false;
                    // The history entry uses whatever current file name the data manager holds
                    // after loading.
                    if (_dataManager.CurrentMpxFileName is { } currentFile)
                    {
                        Settings.ModelProcessorSettings.AppendFileToHistory(new FileInfo(currentFile));
                    }
                }


                // Runs for both branches, including a legacy dialog that produced nothing, so the
                // tree is rebuilt from whatever data the manager holds.
                _mpzRoot = new MPZRootNodeVM(_dataManager.GetRoot());
                //Fixing up expanded status, since after saving we only store the "IsExpanded" status when true
                _mpzRoot.FoldlDfs(false, (b, v) => v.IsExpanded = b);
                // The three main root folders are expanded after the reset, each only if present.
                if (_mpzRoot.TaskListRootFolder is not null)
                {
                    _mpzRoot.TaskListRootFolder.IsExpanded = true;
                }

                if (_mpzRoot.FilterRootFolder is not null)
                {
                    _mpzRoot.FilterRootFolder.IsExpanded = true;
                }

                if (_mpzRoot.BatchRulesRootFolder is not null)
                {
                    _mpzRoot.BatchRulesRootFolder.IsExpanded = true;
                }

                // Pages must be rebuilt after the root so they see the new tree, and undo history
                // from the previous project is cleared.
                RebuildMenuItems();
                ResetUndoEntries();
            }
        }
        catch (XmlException ex)
        {
            // Each known exception type is handed to its matching report method; the task list and
            // filter type-not-found reports receive the inner exception.
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (AnnotatedXmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (XmlTypeNotFoundInTaskListException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundExceptionOnTaskListLoad(ex.InnerException);
        }
        catch (XmlTypeNotFoundInFilterException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundExceptionOnFilterLoad(ex.InnerException);
        }
        catch (XmlTypeNotFoundException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundException(ex);
        }
        catch (PathTooLongException ex)
        {
            ErrorHandler.ReportPathTooLong(ex);
        }
        catch (LegacyTaskListException ex)
        {
            ErrorHandler.ReportLegacyActionListInMPZ(ex);
        }
        catch (FileNotFoundException ex)
        {
            ErrorHandler.ReportFileNotFound(ex);
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (InvalidDataException ex)
        {
            ErrorHandler.ReportCorruptedZipFile(ex);
        }
        catch (ExpectedTaskListGotFilterException ex)
        {
            ErrorHandler.ReportFilterInsteadOfActionList(ex);
        }
        catch (ExpectedFilterGotTaskListException ex)
        {
            ErrorHandler.ReportActionListInsteadOfFilter(ex);
        }
        catch (UnexpectedTypeException ex)
        {
            ErrorHandler.ReportUnexpectedTypeException(ex);
        }
        catch (InvalidXmlFieldIdException ex)
        {
            ErrorHandler.ReportUnexpectedFieldException(ex);
        }
        catch (UnexpectedTokenException ex)
        {
            ErrorHandler.ReportUnexpectedXmlToken(ex);
        }
        catch (UnexpectedNullDataException ex)
        {
            ErrorHandler.ReportUnexpectedNullDataException(ex);
        }
    }

    /// <summary>
    /// Must be given in an object initializer; it replaces any handler set in the constructor or by
    /// the Viewless init accessor, since the initializer runs later.
    /// </summary>
    public required IErrorHandler ErrorHandler { get; init; }


    /// <summary>
    /// Builds a save dialog that asks before overwriting; RestoreDirectory is set only when a
    /// default folder is supplied.
    /// </summary>
    private SaveFileDialog CreateExportDialog(string defaultExt, string filter, string title,
        string defaultFileName, string defaultPath)
    {
        SaveFileDialog dlg = new()
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            CreatePrompt = false,
            DefaultExt = defaultExt,
            DereferenceLinks = true,
            Filter = filter,
            OverwritePrompt = true,
            Title = title,
            FileName = defaultFileName, // Default file name 
            InitialDirectory = defaultPath,
            RestoreDirectory = !string.IsNullOrWhiteSpace(defaultPath)
        };
        return dlg;
    }

    /// <summary>
    /// Builds an open dialog; CheckFileExists is false, so a typed name that does not exist is
    /// passed on to the importer.
    /// </summary>
    private OpenFileDialog CreateImportDialog(string defaultExt, string filter, string title)
    {
        OpenFileDialog dlg = new()
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            DefaultExt = defaultExt,
            DereferenceLinks = true,
            Filter = filter,
            Title = title,
        };
        return dlg;
    }

    /// <summary>
    /// Suggests an export name from the node and a folder from the current project file; with
    /// FileName "Drill", current file "C:\proj\a.mpx" and ext "xml", the result is ("Drill.xml",
    /// "C:\proj").
    /// </summary>
    private (string filename, string filepath) BuildFileNameSuggestion(AbsMPZNodeDM node, string? currentFileName,
        string? ext = null)
    {
        string path;
        // An unsaved project gives an empty folder, which leaves the dialog's start folder to the
        // system.
        if (currentFileName is null)
        {
            path = string.Empty;
        }
        else
        {
            var currentFileDir = new FileInfo(currentFileName).Directory;
            path = currentFileDir?.ToString() ?? string.Empty;
        }

        if (ext is null)
        {
            // Without an extension a null node name becomes an empty string.
            return (node.FileName ?? "", path);
        }

        // With an extension a null node name gives just ".xml", since concatenation treats null as
        // empty.
        return (node.FileName + "." + ext, path);
    }

    /// <summary>
    /// Exports a stored file either to exportPath or to a dialog-chosen path; directory and
    /// permission failures are reported, and any other exception is rethrown wrapped in
    /// NotImplementedException.
    /// </summary>
    public void ExportFile(MPZFileDM file, string? exportPath = null)
    {
        var (filename, filepath) = BuildFileNameSuggestion(file, _dataManager.CurrentMpxFileName);

        SaveFileDialog dlg = CreateExportDialog(
            "*.*",
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_Title_ArbitraryFile"),
            filename, filepath);
        try
        {
            // A given path skips the dialog, although the dialog is still built above.
            if (exportPath != null)
            {
                _dataManager.ExportArbitraryFile(exportPath, file);
            }
            else if (dlg.ShowDialog() is true)
            {
                _dataManager.ExportArbitraryFile(dlg.FileName, file);
            }
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }
    }

    /// <summary>
    /// Exports a folder into a subfolder named after the node inside a folder chosen through a
    /// folder dialog, or directly to exportPath.
    /// </summary>
    public void ExportFolder(MPZSubfolderDM folder, string? exportPath = null)
    {
        var (filename, filepath) = BuildFileNameSuggestion(folder, _dataManager.CurrentMpxFileName);

        try
        {
            if (exportPath != null)
            {
                _dataManager.ExportFolder(exportPath, folder);
            }
            else
            {
                OpenFolderDialog folderDialog = new OpenFolderDialog
                {
                    Title = GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_Title_ArbitraryFile"),
                    InitialDirectory = filepath,
                    Multiselect = false
                };

                string folderFullPath = string.Empty;
                if (folderDialog.ShowDialog() == true)
                {
                    folderFullPath = folderDialog.FolderName;
                    // The chosen folder is combined with the suggested name, so "D:\out" and a
                    // node named "Parts" give "D:\out\Parts".
                    _dataManager.ExportFolder(Path.Combine(folderFullPath, filename), folder);
                }
            }
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }
    }

    /// <summary>
    /// Exports a task list as XML, to exportPath or to a dialog-chosen file; error handling matches
    /// ExportFile.
    /// </summary>
    public void ExportTask(MPZTaskListRootDM task, string? exportPath = null)
    {
        var (filename, filepath) = BuildFileNameSuggestion(task, _dataManager.CurrentMpxFileName, "xml");
        SaveFileDialog dlg = CreateExportDialog(
            "xml",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_TaskListFormat") + "|*.xml|" +
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_Title_TaskList"),
            filename, filepath);
        try
        {
            if (exportPath != null)
            {
                _dataManager.ExportTaskList(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), exportPath,
                    task);
            }
            else if (dlg.ShowDialog() is true)
            {
                _dataManager.ExportTaskList(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), dlg.FileName,
                    task);
            }
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }
    }

    /// <summary>
    /// Same flow as ExportTask, for a filter.
    /// </summary>
    public void ExportFilter(MPZFilterDM filter, string? exportPath = null)
    {
        var (filename, filepath) = BuildFileNameSuggestion(filter, _dataManager.CurrentMpxFileName, "xml");

        SaveFileDialog dlg = CreateExportDialog(
            "xml",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_FilterFormat") + "|*.xml|" +
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_Title_Filter"),
            filename, filepath);
        try
        {
            if (exportPath != null)
            {
                _dataManager.ExportFilter(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), exportPath,
                    filter);
            }
            else if (dlg.ShowDialog() is true)
            {
                _dataManager.ExportFilter(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), dlg.FileName,
                    filter);
            }
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }
    }

    /// <summary>
    /// Exports a batch file list, suggesting "&lt;name&gt;.csv" next to the project file; the
    /// dialog is built here rather than by CreateExportDialog, and the data manager receives the
    /// XML writer object.
    /// </summary>
    public void ExportBatchFileList(MPZBatchFileListDM fileList, string? exportPath = null)
    {
        var defaultName = $"{fileList.FileName}.csv";
        var defaultPath = string.Empty;
        if (_dataManager.CurrentMpxFileName is not null)
        {
            var currentFileDir = new FileInfo(_dataManager.CurrentMpxFileName).Directory;
            defaultPath = currentFileDir?.ToString() ?? string.Empty;
        }

        SaveFileDialog dlg = new()
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            CreatePrompt = false,
            DefaultExt = "csv",
            DereferenceLinks = true,
            Filter = GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_BatchFileListFormat") +
                     "|*.csv|" + GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            OverwritePrompt = true,
            Title = GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_Title_BatchFileList"),
            FileName = defaultName, // Default file name 
            InitialDirectory = defaultPath,
            RestoreDirectory = !string.IsNullOrWhiteSpace(defaultPath)
        };
        try
        {
            if (exportPath != null)
            {
                _dataManager.ExportBatchFileList(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), exportPath,
                    fileList);
            }
            else if (dlg.ShowDialog() is true)
            {
                _dataManager.ExportBatchFileList(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), dlg.FileName,
                    fileList);
            }
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }
    }

    /// <summary>
    /// Loads each settings page's data model from its config file; a failure on one page is logged
    /// and that page keeps its defaults while the loop continues.
    /// </summary>
    public void RestoreSettingsFromDisk()
    {
        foreach (var it in Settings.AllPages)
        {
            try
            {
                _logger.Debug("Loading Config File {file}", it.DataModel.FileName);
                _dataManager.LoadConfigFile(it.DataModel, new DataIOReader<XmlReader>(new XmlSerializerFactory()));
            }
            catch (Exception ex)
            {
                // Logged as an error event with the exception attached and the config file name as
                // a parameter.
                _logger.ForErrorEvent()
                    .Exception(ex)
                    .Message("Could not read config file {file} - Resorting to default config.",
                        it.DataModel.FileName)
                    .Log();
            }
        }
    }

    /// <summary>
    /// Writes each settings page's config file; there is no catch, so an exception stops the loop
    /// and reaches the caller.
    /// </summary>
    public void SaveSettingsToDisk()
    {
        foreach (var it in Settings.AllPages)
        {
            _dataManager.SaveConfigFile(it.DataModel, new DataIOWriter<XmlWriter>(new XmlSerializerFactory()));
        }
    }

    /// <summary>
    /// Imports an arbitrary file from a non-blank path or from a dialog; returns the imported node,
    /// or null when the dialog is cancelled or a reported error occurred.
    /// </summary>
    public MPZFileDM? ImportFile(string? importPath = null)
    {
        OpenFileDialog dlg = CreateImportDialog(
            "*.*",
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ImportDialog_Title_ArbitraryFile"));

        try
        {
            // Blank or whitespace paths open the dialog instead of being passed on.
            if (!string.IsNullOrWhiteSpace(importPath))
            {
                return _dataManager.ImportArbitraryFile(importPath);
            }
            else if (dlg.ShowDialog() is true)
            {
                return _dataManager.ImportArbitraryFile(dlg.FileName);
            }
        }
        catch (XmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (AnnotatedXmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (XmlTypeNotFoundInTaskListException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundExceptionOnTaskListLoad(ex.InnerException);
        }
        catch (PathTooLongException ex)
        {
            ErrorHandler.ReportPathTooLong(ex);
        }
        catch (FileNotFoundException ex)
        {
            ErrorHandler.ReportFileNotFound(ex);
        }
        catch (LegacyTaskListException ex)
        {
            ErrorHandler.ReportLegacyTaskList(ex);
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (UnexpectedTypeException ex)
        {
            ErrorHandler.ReportUnexpectedTypeException(ex);
        }
        catch (InvalidXmlFieldIdException ex)
        {
            ErrorHandler.ReportUnexpectedFieldException(ex);
        }
        catch (UnexpectedTokenException ex)
        {
            ErrorHandler.ReportUnexpectedXmlToken(ex);
        }
        catch (UnexpectedNullDataException ex)
        {
            ErrorHandler.ReportUnexpectedNullDataException(ex);
        }
        catch (Exception ex)
        {
            // Exceptions without a specific handler are rethrown wrapped in
            // NotImplementedException with the original as inner exception.
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }

        // Reached on a cancelled dialog or after any reported error.
        return null;
    }

    /// <summary>
    /// Imports a task list from XML; same flow as ImportFile, with handlers that include a filter
    /// found where a task list was expected.
    /// </summary>
    public MPZTaskListRootDM? ImportTask(string? importPath = null)
    {
        OpenFileDialog dlg = CreateImportDialog(
            "xml",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_TaskListFormat") + "|*.xml|" +
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ImportDialog_Title_TaskList"));

        try
        {
            if (!string.IsNullOrWhiteSpace(importPath))
            {
                return _dataManager.ImportTaskList(new DataIOReader<XmlReader>(new XmlSerializerFactory()),
                    importPath);
            }
            else if (dlg.ShowDialog() is true)
            {
                return _dataManager.ImportTaskList(new DataIOReader<XmlReader>(new XmlSerializerFactory()),
                    dlg.FileName);
            }
        }
        catch (XmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (AnnotatedXmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (XmlTypeNotFoundInTaskListException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundExceptionOnTaskListLoad(ex.InnerException);
        }
        catch (PathTooLongException ex)
        {
            ErrorHandler.ReportPathTooLong(ex);
        }
        catch (FileNotFoundException ex)
        {
            ErrorHandler.ReportFileNotFound(ex);
        }
        catch (LegacyTaskListException ex)
        {
            ErrorHandler.ReportLegacyTaskList(ex);
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (ExpectedTaskListGotFilterException ex)
        {
            ErrorHandler.ReportFilterInsteadOfActionList(ex);
        }
        catch (UnexpectedTypeException ex)
        {
            ErrorHandler.ReportUnexpectedTypeException(ex);
        }
        catch (InvalidXmlFieldIdException ex)
        {
            ErrorHandler.ReportUnexpectedFieldException(ex);
        }
        catch (UnexpectedTokenException ex)
        {
            ErrorHandler.ReportUnexpectedXmlToken(ex);
        }
        catch (UnexpectedNullDataException ex)
        {
            ErrorHandler.ReportUnexpectedNullDataException(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }

        return null;
    }

    /// <summary>
    /// Imports a filter from XML; returns null on cancel or a reported error.
    /// </summary>
    public MPZFilterDM? ImportFilter(string? importPath = null)
    {
        OpenFileDialog dlg = CreateImportDialog(
            "xml",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_FilterFormat") + "|*.xml|" +
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ImportDialog_Title_Filter"));

        try
        {
            // Only null opens the dialog here, so an empty string is passed on to the data
            // manager.
            if (importPath != null)
            {
                return _dataManager.ImportFilter(new DataIOReader<XmlReader>(new XmlSerializerFactory()), importPath);
            }
            else if (dlg.ShowDialog() is true)
            {
                return _dataManager.ImportFilter(new DataIOReader<XmlReader>(new XmlSerializerFactory()), dlg.FileName);
            }
        }
        catch (XmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (AnnotatedXmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (XmlTypeNotFoundInFilterException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundExceptionOnFilterLoad(ex.InnerException);
        }
        catch (PathTooLongException ex)
        {
            ErrorHandler.ReportPathTooLong(ex);
        }
        catch (FileNotFoundException ex)
        {
            ErrorHandler.ReportFileNotFound(ex);
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (ExpectedFilterGotTaskListException ex)
        {
            ErrorHandler.ReportActionListInsteadOfFilter(ex);
        }
        catch (UnexpectedTypeException ex)
        {
            ErrorHandler.ReportUnexpectedTypeException(ex);
        }
        catch (InvalidXmlFieldIdException ex)
        {
            ErrorHandler.ReportUnexpectedFieldException(ex);
        }
        catch (UnexpectedTokenException ex)
        {
            ErrorHandler.ReportUnexpectedXmlToken(ex);
        }
        catch (UnexpectedNullDataException ex)
        {
            ErrorHandler.ReportUnexpectedNullDataException(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }

        return null;
    }

    /// <summary>
    /// Imports a batch item from CSV or XML, chosen through the dialog filter; returns null on
    /// cancel or a reported error.
    /// </summary>
    public AbsMPZBatchItemDM? ImportBatchItem(string? importPath = null)
    {
        // The default extension is xml, while the first filter entry lists csv files.
        OpenFileDialog dlg = CreateImportDialog(
            "xml",
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_BatchFileListFormat") + "|*.csv|" +
            GTLangUtil.GetTranslation("ProjectScreen_ExportDialog_BatchRulesFormat") + "|*.xml|" +
            GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll") + "|*.*",
            GTLangUtil.GetTranslation("ProjectScreen_ImportDialog_Title_BatchFileList"));

        try
        {
            if (importPath != null)
            {
                return _dataManager.ImportBatchItem(new DataIOReader<XmlReader>(new XmlSerializerFactory()), importPath);
            }
            else if (dlg.ShowDialog() is true)
            {
                return _dataManager.ImportBatchItem(new DataIOReader<XmlReader>(new XmlSerializerFactory()),
                    dlg.FileName);
            }
        }
        catch (XmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (AnnotatedXmlException ex)
        {
            ErrorHandler.ReportXmlExceptionOnLoad(ex);
        }
        catch (XmlTypeNotFoundInFilterException ex)
        {
            ErrorHandler.ReportXmlTypeNotFoundExceptionOnFilterLoad(ex.InnerException);
        }
        catch (PathTooLongException ex)
        {
            ErrorHandler.ReportPathTooLong(ex);
        }
        catch (FileNotFoundException ex)
        {
            ErrorHandler.ReportFileNotFound(ex);
        }
        catch (DirectoryNotFoundException ex)
        {
            ErrorHandler.ReportDirectoryNotFound(ex);
        }
        catch (UnauthorizedAccessException ex)
        {
            ErrorHandler.ReportUnauthorizedAccess(ex);
        }
        catch (ExpectedFilterGotTaskListException ex)
        {
            ErrorHandler.ReportActionListInsteadOfFilter(ex);
        }
        catch (UnexpectedTypeException ex)
        {
            ErrorHandler.ReportUnexpectedTypeException(ex);
        }
        catch (InvalidXmlFieldIdException ex)
        {
            ErrorHandler.ReportUnexpectedFieldException(ex);
        }
        catch (UnexpectedTokenException ex)
        {
            ErrorHandler.ReportUnexpectedXmlToken(ex);
        }
        catch (UnexpectedNullDataException ex)
        {
            ErrorHandler.ReportUnexpectedNullDataException(ex);
        }
        catch (Exception ex)
        {
            throw new NotImplementedException($"Unhandled Exception!", ex);
        }

        return null;
    }

    /// <summary>
    /// Writes the given log lines as a text file at a path from the supplied dialog; a cancelled
    /// dialog ends silently.
    /// </summary>
    internal void SaveLog(IMPDialog dialog, params string[] logLines)
    {
        var defaultName = GTLangUtil.GetTranslation("RunScreen_Log_SaveLog") ?? "";
        var filter = "(*.txt)|*.txt|All files (*.*)|*.*";

        try
        {
            // A cancelled dialog returns null and ends without a message.
            var fileName = dialog.ShowDialog(defaultName, filter);
            if (fileName is null)
            {
                return;
            }
            // Lines are written by the data manager in the order given.
            _dataManager.WriteLogFileAsText(fileName, logLines);
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception e)
        {
            ErrorHandler.ReportGeneralException(e);
        }
    }


    /// <summary>
    /// Name of the executing assembly, or "NULL" if it has none.
    /// </summary>
    public string AppName => Assembly.GetExecutingAssembly().GetName().Name ?? "NULL";
    public string AppVersion { get; }

    public string WindowTitle
    {
        get => _windowTitle;
        set => SetProperty(ref _windowTitle,
            value + " - Model Processor " + string.Join('.', AppVersion.Split('.')[..3]) + " Open Beta");
    }

    /// <summary>
    /// Channel name followed by the version, for example the channel name, a space and "2.5.1";
    /// passed to the status bar.
    /// </summary>
    public string DeveloperVersion =>
        VersionChannelHelper.ToChannelName(CurrentChannel) + " " + AppVersion;

    /// <summary>
    /// The setter rejects null with ArgumentNullException.
    /// </summary>
    public ObservableCollection<NotificationMessageVM> Notifications
    {
        get => _notifications;
        set => _notifications = value ??
                                throw new ArgumentNullException(nameof(value), "Observable collection cannot be null.");
    }

    /// <summary>
    /// A new value is also pushed to the current run page.
    /// </summary>
    public string CreoWorkingDir
    {
        get => _creoWorkingDir;
        set
        {
            if (Equals(value, _creoWorkingDir)) return;
            SetProperty(ref _creoWorkingDir, value);
            RefreshRunPageFields(RunPage);
        }
    }

    /// <summary>
    /// Same as CreoWorkingDir: a change is copied to the run page.
    /// </summary>
    public string CreoModelFile
    {
        get => _creoModelFile;
        set
        {
            if (Equals(value, _creoModelFile)) return;
            SetProperty(ref _creoModelFile, value);
            RefreshRunPageFields(RunPage);
        }
    }

    /// <summary>
    /// Set only in the constructor; true installs the headless error handler and pushes the flag to
    /// the run page, which is still null at that point.
    /// </summary>
    public bool Viewless
    {
        get => _viewless;
        private init
        {
            if (Equals(value, _viewless)) return;
            SetProperty(ref _viewless, value);
            if (value)
            {
                ErrorHandler = new ErrorHandlerHeadless();
            }
            RefreshRunPageFields(RunPage);
        }
    }

    /// <summary>
    /// Copies the Creo paths and headless flag to the given run page and makes it the target of the
    /// log adapter; a null page is ignored.
    /// </summary>
    private void RefreshRunPageFields(RunPageVM page)
    {
        if(page is null) return;
        nLogAdapter.RunPage = page;
        page.CreoWorkingDir = CreoWorkingDir;
        page.CreoModelFile = CreoModelFile;
        page.Viewless = Viewless;
    }

    /// <summary>
    /// Switches the translation language, then broadcasts a message so listeners can refresh their
    /// texts.
    /// </summary>
    internal static void ChangeLang(string name)
    {
        GTLangUtil.SwitchLanguage(name);
        WeakReferenceMessenger.Default.Send(new GTLangChangedMessage());
    }

    /// <summary>
    /// Any name other than "LightTheme" selects the dark theme; the theme manager may be null, and
    /// the change message is sent either way.
    /// </summary>
    internal static void ChangeTheme(string name)
    {
        if (name == "LightTheme")
        {
            GTGlobals.ThemeManager?.LightTheme();
        }
        else
        {
            GTGlobals.ThemeManager?.DarkTheme();
        }

        WeakReferenceMessenger.Default.Send(new GTThemeChangedMessage());
    }

    /// <summary>
    /// Adds the notification through the dispatcher at Background priority rather than on the
    /// sender's thread.
    /// </summary>
    public void Receive(SpawnNotificationMessage message)
    {
        _dispatcher.BeginInvoke(() => { Notifications.Add(message.Notification); },
            System.Windows.Threading.DispatcherPriority.Background);
    }

    /// <summary>
    /// In headless mode settings changes are ignored; otherwise only an UpdateChannel change
    /// restarts the update check.
    /// </summary>
    public void Receive(SettingsChangedMessage message)
    {
        if (Viewless) return;
        if (message.SettingsName == nameof(ModelProcessorSettingsVM.UpdateChannel))
        {
            UpdateExplorer();
        }
    }

    /// <summary>
    /// Raises a change for the Notifications property on every collection change, so bindings to
    /// the property itself refresh.
    /// </summary>
    private void OnNotificationsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(Notifications));
    }
}
