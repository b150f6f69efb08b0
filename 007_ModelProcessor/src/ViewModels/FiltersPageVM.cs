/*
 * Drives the filter page: it shows the filter tree under the root's filter folder, copies, cuts
 * and pastes filter nodes through a clipboard directory and an injected clipboard service, turns
 * the parentless root filter into a saved filter, and searches the filter palette. Copy writes the
 * selected node as XML into a clipboard folder beside the data manager's temp directory and puts
 * that path on the clipboard; paste reads the clipboard's paths back into a selected subfolder.
 * InitClipboardService must be called before copy or paste do anything, since both check the
 * service for null. Search state lives in SearchValue and LatestSearchTerm, whose setters refresh
 * the start and cancel commands.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using CommunityToolkit.Mvvm.Input;
using GongSolutions.Wpf.DragDrop;
using GTViewModelPalette;
using GTViewModelPalette.Controls;
using LogTree;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;
using Microsoft.Win32;

namespace ModelProcessor.ViewModels;

public partial class FiltersPageVM : AbsPageVM
{
    private readonly IPathManager _manager;

    private readonly IDispatcherWrapper _dispatcher;

    public FiltersPageVM(MPZRootNodeVM root, MPSettings settings, GTStatusBarVM statusBarVm,
        UndoRedoContainer undoRedoContainer, IDispatcherWrapper dispatcher,
        IPathManager manager)
        : base(root, settings, statusBarVm, undoRedoContainer)
    {

        // The page cannot exist without a filter folder, because the tree container and the undo
        // hook below are both built on it.
        if (root.FilterRootFolder is null)
        {
            throw new NotSupportedException("Cannot show a Filter Page without a Filter Root Folder!");
        }


        ProjectTreeRootNodes = new ProjectTreeRootContainer(root.FilterRootFolder);

        ArgumentNullException.ThrowIfNull(manager, nameof(manager));
        _manager = manager;

        // Only a DataManager exposes a temp path; with any other manager no clipboard directory is
        // set up, so copy and paste stay inert and the window-settings handler is not attached.
        var basePath = (_manager as DataManager)?.TempPath;

        if (basePath is not null)
        {
            var currentDirectory = new DirectoryInfo(basePath);
            var parentDirectory = currentDirectory.Parent;
            if (parentDirectory is not null && !string.IsNullOrEmpty(parentDirectory.FullName))
            {
                var parentPath = parentDirectory.FullName;
                // For a temp path like C:\Data\Temp this gives C:\Data\clipboard, a sibling folder
                // shared by copy and paste.
                parentPath += "\\clipboard";
                if (!Directory.Exists(parentPath))
                {
                    Directory.CreateDirectory(parentPath);
                }

                _pathToClipboardDir = parentPath;
            }
            else
            {
                throw new DirectoryNotFoundException("Could not find the specified directory.");
            }

            Settings.WindowSettings.PropertyChanged += WindowSettingsPropertyChanged;
        }

        _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        FiltersRootFolder = root.FilterRootFolder;
        FiltersRootFolder.UndoRedoEntryCreated += OnUndoRedoEntryForFilterPageCreated;

        // When the user leaves this page, the previous selection is dropped, and a selected filter
        // that has no parent (the root filter) is deselected.
        PageChanged += (_, e) =>
            {
                if (e.FromPage is not null && ReferenceEquals(e.FromPage, this))
                {
                    PreviouslySelectedTreeNode = null;

                    var oldSelection = CurrentSelectedTreeNode;

                    // CurrentSelectedTreeNode is the FilterRoot? then deselect it
                    if (oldSelection is MPZFilterVM && oldSelection.Parent == null)
                    {
                        CurrentSelectedTreeNode = null;
                    }
                }
            };


        // Notify Property Changed of this even when - by code - the new Selection has changed
        this.PropertyChanged += (_, e) =>
        {
            // PropertyName == null -> All Properties have changed. Set by viewModel 
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CurrentSelectedTreeNode")
            {
                SaveAnonymousAsSavedFilterCommand.NotifyCanExecuteChanged();
            }
        };
    }

    /// <summary>
    /// Forwards undo entries raised by any tree item to the page's own undo handling, then marks
    /// them handled so the check at the top skips entries that were already forwarded.
    /// </summary>
    private void OnUndoRedoEntryForFilterPageCreated(object? sender, UndoRedoEntryCreatedEventArgs e)
    {
        if ((!e.IsHandled && sender is TreeViewItemVM))
        {
            // a subitem has changed, so the whole Root node has changed
            base.OnUndoRedoCreated(sender, e);
            e.IsHandled = true;
        }
    }

    private MPZFilterSubfolderVM FiltersRootFolder { get; }

    public void InitClipboardService(IClipboardService cService)
    {
        _clipboardService = cService;
    }

    public override ProjectTreeRootContainer ProjectTreeRootNodes { get; }

    public override string WindowTitle => GTLangUtil.GetTranslation("Filter_Screen_Title");

    /// <summary>
    /// A "FilterRoot" change on the selected node is re-raised as a CurrentSelectedTreeNode change,
    /// so the constructor's handler re-checks whether the save-as-filter command can run.
    /// </summary>
    protected override void CurrentSelectedTreeNodeOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (String.Equals("FilterRoot", e.PropertyName))
        {
            OnPropertyChanged("CurrentSelectedTreeNode");
        }

        base.CurrentSelectedTreeNodeOnPropertyChanged(sender, e);
    }

    public override string HelpKey => "mp_filter";

    private readonly string? _pathToClipboardDir;

    private IClipboardService? _clipboardService;

    private string Name { get; set; }

    #region cut

    private RelayCommand<TreeViewItemVM>? _cutCommand;

    /// <summary>
    /// Created lazily on first access; later accesses return the same command instance.
    /// </summary>
    public IRelayCommand<TreeViewItemVM> CutCommand
    {
        get
        {
            _cutCommand ??= new RelayCommand<TreeViewItemVM>(ExecuteCutCommand, CanExecuteCutCommand);

            return _cutCommand;
        }
    }

    private bool CanExecuteCutCommand(TreeViewItemVM? selectedNode) =>
        selectedNode is not null && CanExecuteCut(selectedNode);


    private static bool CanExecuteCut(TreeViewItemVM selectedNode) =>
        selectedNode is {CanBeDeleted: true};

    /// <summary>
    /// The copy runs before the delete, while the node still exists and can be written out; nodes
    /// that cannot be deleted are neither copied nor removed.
    /// </summary>
    private void ExecuteCutCommand(TreeViewItemVM? selectedNode)
    {
        if (selectedNode is not {CanBeDeleted: true}) return;

        CopyToClipboard(selectedNode);
        DeleteNodeCommand.Execute(selectedNode);
    }

    #endregion

    #region copy

    /// <summary>
    /// Writes the node as XML into the clipboard directory and puts the resulting path on the
    /// clipboard; nothing happens if the directory is missing or no clipboard service was given.
    /// </summary>
    private void CopyToClipboard(TreeViewItemVM selectedNode)
    {
        var writer = new DataIOWriter<XmlWriter>(new XmlSerializerFactory());


        // If reading FileName throws, the fixed name "copyFromClipboard.xml" is used instead.
        try
        {
            Name = selectedNode.FileName;
        }
        catch
        {
            Name = _copyFromCb;
        }

        if (Directory.Exists(_pathToClipboardDir) && _clipboardService is not null)
        {
            if (selectedNode is MPZFilterSubfolderVM)
            {
                // The directory is emptied first, so it only ever holds the most recent copy.
                ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                // A subfolder is referenced by its bare name, while a single filter below gets the
                // ".xml" suffix, e.g. "Speed" becomes "Speed.xml".
                var path = Path.Combine(_pathToClipboardDir, Name);

                selectedNode.CopyToClipboard(writer, _pathToClipboardDir, null, null);

                // The clipboard is updated through the dispatcher, which runs the call
                // synchronously on the UI thread.
                _dispatcher.Invoke(() => { _clipboardService.AddPathToClipboard(path); });
            }

            if (selectedNode is MPZFilterVM)
            {
                ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                var path = Path.Combine(_pathToClipboardDir, Name + ".xml");

                selectedNode.CopyToClipboard(writer, _pathToClipboardDir, null, null);

                _dispatcher.Invoke(() => { _clipboardService.AddPathToClipboard(path); });
            }
        }
    }


    #endregion


    #region paste

    private RelayCommand<TreeViewItemVM>? _pasteCommand;

    public IRelayCommand<TreeViewItemVM> PasteCommand
    {
        get
        {
            _pasteCommand ??= new RelayCommand<TreeViewItemVM>(ExecutePasteCommand, CanExecutePasteCommand);

            return _pasteCommand;
        }
    }

    /// <summary>
    /// Paste is offered for any selected node while the clipboard holds files, even though
    /// execution only acts on subfolders.
    /// </summary>
    private bool CanExecutePasteCommand(TreeViewItemVM? selectedNode)
    {
        if (_clipboardService is null || selectedNode is null)
        {
            return false;
        }


        if (_clipboardService.IsAnyFileAvailable())
        {
            return true;
        }

        return false;
    }


    private void ExecutePasteCommand(TreeViewItemVM? selectedNode)
    {
        if (selectedNode == null)
        {
            return;
        }


        // Only subfolders can receive pasted items; any other target is ignored.
        if (selectedNode is MPZFilterSubfolderVM filterFolder)
        {
            PasteNodeToFilterSubfolder(filterFolder);
        }
    }

    private void PasteNodeToFilterSubfolder(MPZFilterSubfolderVM selectedNode)
    {
        if (_pathToClipboardDir is not null)
        {
            if (_manager is not DataManager)
            {
                return;
            }

            var reader = new DataIOReader<XmlReader>(new XmlSerializerFactory());

            // The null-forgiving operator relies on CanExecutePasteCommand having confirmed the
            // service is set.
            var sCollection = _clipboardService!.GetFiles();

            if (sCollection.Count >= 0 && VerifyCanPaste(sCollection))
            {
                // An exception from any path ends the loop and is not passed to the caller, so
                // paths after the failing one are not pasted.
                try
                {
                    foreach (var path in sCollection)
                    {
                        if (path is not null)
                        {
                            selectedNode.Paste(reader, path, null);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Rejects the whole set if any path is empty, or if it is neither an accepted file name nor an
    /// existing directory.
    /// </summary>
    private bool VerifyCanPaste(StringCollection paths)
    {
        ArgumentNullException.ThrowIfNull(paths, nameof(paths));

        foreach (string path in paths)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (IsInvalidFile(path) && !Directory.Exists(path))
            {
                return false;
            }
        }

        return true;
    }

    private readonly string[] _validExtensions = {"xml"};

    /// <summary>
    /// Looks at the last two dot-separated parts of the file name: "a.xml" and "a.xml.bak" both
    /// pass, "a.txt" is invalid, and a name with no dot at all is never flagged.
    /// </summary>
    private bool IsInvalidFile(string path)
    {
        ArgumentNullException.ThrowIfNull(path, nameof(path));

        var split = Path.GetFileName(path).Split('.');

        if (split.Length <= 1)
        {
            return false;
        }

        var extension = split[split.Length - 1];
        if (_validExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
        {
            return false;
        }

        extension = split[split.Length - 2];
        if (_validExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
        {
            return false;
        }

        return true;
    }

    #endregion


    #region copy

    private RelayCommand<TreeViewItemVM>? _copyCommand;

    public IRelayCommand<TreeViewItemVM> CopyCommand
    {
        get
        {
            _copyCommand ??= new RelayCommand<TreeViewItemVM>(ExecuteCopyCommand, CanExecuteCopyCommand);

            return _copyCommand;
        }
    }

    #endregion

    private readonly string _copyFromCb = "copyFromClipboard.xml";

    #region Filter Screen Buttons

    #region SaveAnonymousAsSavedFilter

    
    /// <summary>
    /// Only a selected filter with no parent is copied into the filter folder; its data model is
    /// cloned, so the root filter and the new saved filter do not share one model.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanSaveAsAnonymousFilter))]
    private void SaveAnonymousAsSavedFilter()
    {
        var rootObject = CurrentSelectedTreeNode;
        var filter = rootObject as MPZFilterVM;
        if (filter is not null && rootObject!.Parent == null)
        {
            var usedFilter = filter.DataModel;
            if (usedFilter is not null)
            {
                var newFilter = usedFilter.Clone();
                var newVm = new MPZFilterVM(newFilter);
                var newName = GTLangUtil.GetTranslation("Filter_Screen_NewFilterName");
                newVm.FileName = newName;

                // The new node is selected both on itself and as the page's current node before
                // the rename starts.
                FiltersRootFolder.AddAndLinkChild(newVm, -1, true);
                newVm.IsSelected = true;
                CurrentSelectedTreeNode = newVm;

                // Background priority queues the rename behind the dispatcher's pending
                // higher-priority work, such as the layout of the newly added node.
                _dispatcher.BeginInvoke(() => newVm.RenameCommand.Execute(Manager),
                    System.Windows.Threading.DispatcherPriority.Background);
            }
        }
    }

    private bool CanSaveAsAnonymousFilter() => CurrentFilterIsAnonymous();

    #endregion

    private bool CanExecuteCopyCommand(TreeViewItemVM? selectedNode) =>
        selectedNode is not null && selectedNode.CanBeCopied();

    private void ExecuteCopyCommand(TreeViewItemVM? selectedNode)
    {
        try
        {
            if (selectedNode is null)
            {
                return;
            }

            CopyToClipboard(selectedNode);
        }
        catch
        {
        }
    }

    #region Search Filter

    /// <summary>
    /// Cancels a running search when the filter gallery is switched to the tree view
    /// </summary>
    private void WindowSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only a switch to the tree view while a search is active triggers the cancel, which
        // restores the full palette and clears the search text.
        if (e.PropertyName == nameof(WindowSettingsVM.FilterGalleryViewMode)
            && Settings.WindowSettings.FilterGalleryViewMode ==
            PaletteViewMode.Tree && CancelSearchCommand.CanExecute(null))
        {
            CancelSearchCommand.Execute(null);
        }
    }

    /// <summary>
    /// Starts out showing every filter; a search swaps in its results and a cancel restores this
    /// full set.
    /// </summary>
    private IPaletteObject _shownPaletteObjects = FilterManager.GetInstance().AllObjects;

    public IPaletteObject ShownPaletteObjects
    {
        get => _shownPaletteObjects;
        set => SetProperty(ref _shownPaletteObjects, value);
    }

    public IPaletteObject AllPaletteObjects => FilterManager.GetInstance().AllObjects;

    public IPaletteObject AllComplexFilters => FilterManager.GetInstance().AllComplexFilters;

    private string _searchValue = "";

    public string SearchValue
    {
        get => _searchValue;
        set
        {
            // The commands are refreshed only when the setter reports a change.
            if (SetPropertyWithoutUndoEntry(ref _searchValue, value))
            {
                StartSearchCommand.NotifyCanExecuteChanged();
                CancelSearchCommand.NotifyCanExecuteChanged();
            }
        }
    }


    private string? _latestSearchTerm;

    private string? LatestSearchTerm
    {
        get => _latestSearchTerm;
        set
        {
            _latestSearchTerm = value;
            StartSearchCommand.NotifyCanExecuteChanged();
            CancelSearchCommand.NotifyCanExecuteChanged();
        }
    }

    [RelayCommand(CanExecute = nameof(CanStartSearch))]
    private void StartSearch()
    {
        // Submitting an empty search text clears the current search instead.
        if (SearchValue.Length == 0)
        {
            CancelSearch();
            return;
        }

        ShownPaletteObjects = FilterManager.GetInstance().Search(SearchValue);
        LatestSearchTerm = SearchValue;
        Settings.WindowSettings.FilterScreenPaletteExpanded = true;
        // Search results are shown in the gallery, so the tree view is switched away; because this
        // sets the gallery mode, the window-settings handler does not cancel the new search.
        if (Settings.WindowSettings.FilterGalleryViewMode == PaletteViewMode.Tree)
        {
            // Go no matter what back to listview.
            Settings.WindowSettings.FilterGalleryViewMode = PaletteViewMode.Gallery;
        }
    }

    /// <summary>
    /// With text "abc" after a search for "abc" this returns false, so the same search is not
    /// repeated; with empty text it is true only when a search is active, so submitting clears it.
    /// </summary>
    private bool CanStartSearch()
    {
        if (SearchValue.Length == 0)
        {
            return LatestSearchTerm != null;
        }

        return !SearchValue.Equals(LatestSearchTerm);
    }

    [RelayCommand(CanExecute = nameof(CanCancelSearch))]
    private void CancelSearch()
    {
        // Setting SearchValue to empty afterwards leaves CanStartSearch false, because
        // LatestSearchTerm is already null.
        LatestSearchTerm = null;
        SearchValue = "";
        ShownPaletteObjects = FilterManager.GetInstance().AllObjects;
    }

    private bool CanCancelSearch()
    {
        return LatestSearchTerm != null;
    }

    #endregion

    #endregion
}
