/*
 * Backs the project page. It exposes the project tree and a window title taken from the root
 * node's project name, along with import, export, cut, copy and paste commands for the tree's
 * nodes. Import and export pass the selected node's data model to the data manager connection, and
 * hand it OverrideCommandFileName on each call. Copy writes the node into a private clipboard
 * folder beside the temp directory and puts that path on the system clipboard through the
 * dispatcher; cut runs the same copy and then deletes the node. Paste reads file and folder paths
 * from the clipboard and adds them under the selected folder, and it stays disabled until
 * InitClipboardService has supplied a service.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.XmlHandler;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace ModelProcessor.ViewModels
{
    /// <summary>
    /// Page view model for the project tree; the base class receives the root, settings, status bar
    /// and undo/redo container.
    /// </summary>
    public class ProjectPageVM : AbsPageVM
    {
        /// <summary>
        /// Every clipboard write goes through this dispatcher rather than running directly on the
        /// calling thread.
        /// </summary>
        private readonly IDispatcherWrapper _dispatcher;
        /// <summary>
        /// A folder named clipboard beside the parent of the temp path. It stays null when that
        /// parent cannot be found, and each paste routine checks for null before reading files.
        /// </summary>
        private readonly string _pathToClipboardDir;
        private readonly IDataManagerConnection _dataManagerConnection;
        private readonly MPZRootNodeVM _rootVm;
        private IRelayCommand<TreeViewItemVM>? _cutCommand;
        private IClipboardService? _clipboardService;
        private IClipboardMonitor? _clipboardMonitor;
        private IRelayCommand<TreeViewItemVM>? _pasteCommand;
        /// <summary>
        /// Fallback clipboard file name, used when reading a node's FileName throws.
        /// </summary>
        private readonly string _copyFromCb = "copyFromClipboard.xml";
        private IRelayCommand<TreeViewItemVM>? _copyCommand;

        /// <summary>
        /// Checks root, connection and dispatcher for null. Settings, status bar and the undo/redo
        /// container are passed to the base class without a null check here.
        /// </summary>
        internal ProjectPageVM(MPZRootNodeVM root, IDataManagerConnection dataManagerConnection, MPSettings settings, GTStatusBarVM statusBarVm, IDispatcherWrapper dispatcher, UndoRedoContainer undoRedoContainer, IPathManager manager)
            : base(root, settings, statusBarVm, undoRedoContainer)
        {
            _rootVm = root ?? throw new ArgumentNullException(nameof(root));
            _dataManagerConnection = dataManagerConnection ?? throw new ArgumentNullException(nameof(dataManagerConnection));
            // Wraps the same root node that the rest of this class reads the project name from.
            ProjectTreeRootNodes = new ProjectTreeRootContainer(root);
            // Both commands take the clicked node as their parameter. Their can-execute state is
            // refreshed in NotifyCurrentNodeCommandsChanged.
            ExportCommand = new RelayCommand<TreeViewItemVM>(ExportNode, CanExportNode);
            ImportCommand = new RelayCommand<TreeViewItemVM>(ImportNode, CanImportNode);
            // Keeps WindowTitle in step with changes to the project name.
            _rootVm.PropertyChanged += NotifyProjectTitleChanged;
            Manager = manager;
            // The clipboard folder is built from the parent of TempPath, not TempPath itself. For
            // example, a TempPath of C:\Work\temp gives C:\Work\clipboard.
            var fullClipboardPath = manager.TempPath;
            DirectoryInfo testDir = new DirectoryInfo(fullClipboardPath);
            var parent = testDir.Parent;
            if (parent is not null && !string.IsNullOrEmpty(parent.FullName))
            {
                var parentPath = parent.FullName;
                parentPath += "\\clipboard";
                // The folder is created once here, so later copies can write into it without
                // checking that it exists.
                if (!Directory.Exists(parentPath))
                {
                    Directory.CreateDirectory(parentPath);
                }                
                _pathToClipboardDir = parentPath;
            }
            // The dispatcher is checked last, after the clipboard folder may already have been
            // created.
            _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        }

        /// <summary>
        /// Path manager given to the constructor. Copy and paste use it as a DataManager for task
        /// lists and batch rules.
        /// </summary>
        protected override IPathManager Manager { get; }

        private void NotifyProjectTitleChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a ProjectName change affects the title, so other root property changes are
            // ignored.
            if ("ProjectName".Equals(e.PropertyName))
            {
                OnPropertyChanged(nameof(WindowTitle));
            }
        }

        /// <summary>
        /// Adds export and import to the base refresh, so their enabled state follows the current
        /// node.
        /// </summary>
        protected override void NotifyCurrentNodeCommandsChanged()
        {
            base.NotifyCurrentNodeCommandsChanged();
            ExportCommand.NotifyCanExecuteChanged();
            ImportCommand.NotifyCanExecuteChanged();
        }
        public override string HelpKey => "mp_project";

        /// <summary>
        /// Import targets a folder node, but never a node that is the project root itself.
        /// </summary>
        private bool CanImportNode(TreeViewItemVM? obj)
        {
            return obj is not null && obj.IsMpzFolder && obj is not MPZRootNodeVM;
        }

        private void ImportNode(TreeViewItemVM? obj)
        {
            // Repeats the can-execute check, because a RelayCommand's Execute can be called
            // without CanExecute having been consulted.
            if (!CanImportNode(obj))
            {
                return;
            }
            // The first matching case wins. Each typed folder asks the connection for its own kind
            // of item, and a null result adds nothing.
            switch (obj)
            {
                case MPZTaskListSubfolderVM taskFolder:
                    MPZTaskListRootDM? importedTaskList = _dataManagerConnection.ImportTask(OverrideCommandFileName);
                    if (importedTaskList is null)
                    {
                        break;
                    }
                    var taskListDataModel = new MPZTaskListRootVM(importedTaskList);
                    _ = taskFolder.AddAndLinkChild(taskListDataModel);
                    break;
                case MPZFilterSubfolderVM filterFolder:
                    MPZFilterDM? importedFilter = _dataManagerConnection.ImportFilter(OverrideCommandFileName);
                    if (importedFilter is null)
                    {
                        break;
                    }
                    var filterDataModel = new MPZFilterVM(importedFilter);
                    _ = filterFolder.AddAndLinkChild(filterDataModel);
                    break;
                case MPZBatchRulesSubfolderVM batchRulesFolder:
                    var importedBatchItem = _dataManagerConnection.ImportBatchItem(OverrideCommandFileName);
                    if (importedBatchItem is null)
                    {
                        break;
                    }
                    // A batch folder can receive either batch rules or a batch file list; any
                    // other returned type throws.
                    switch (importedBatchItem)
                    {
                        case MPZBatchRulesDM batchRulesDM:
                            var batchRulesVM = new MPZBatchRulesVM(batchRulesDM);
                            _ = batchRulesFolder.AddAndLinkChild(batchRulesVM);
                            break;
                        case MPZBatchFileListDM batchFileList:
                            var batchFileVM = new MPZBatchFileListVM(batchFileList);
                            _ = batchRulesFolder.AddAndLinkChild(batchFileVM);
                            break;
                        default:
                            throw new NotImplementedException("TODO Implement for " + importedBatchItem.GetType().Name);
                    }
                    break;
                case MPZSubfolderVM fileFolder:
                    MPZFileDM? importedFile = _dataManagerConnection.ImportFile(OverrideCommandFileName);
                    if (importedFile is null)
                    {
                        break;
                    }
                    // The file is copied into the directory that the folder's relative path
                    // resolves to, and only then is its node created, so the new node refers to a
                    // file inside that folder's directory.
                    importedFile.CopyToMPXDirectory(_dataManagerConnection.ResolveRelativePath(fileFolder.RelativePath));
                    var file = new MPZFileVM(importedFile);
                    _ = fileFolder.AddAndLinkChild(file);
                    break;
                // Icons folders accept the command but import nothing.
                case MPZIconsSubfolderVM iconsFolder:
                    break;
                // Any folder type not matched above throws NotImplementedException.
                default:
                    throw new NotImplementedException("TODO Implement for " + (obj?.GetType().Name ?? "null"));
            }
        }

        /// <summary>
        /// Does not re-check CanExportNode. The node type picks which export method on the
        /// connection receives the node's data model, and any other type, including null, throws.
        /// </summary>
        private void ExportNode(TreeViewItemVM? obj)
        {            
            switch (obj)
            {
                case MPZTaskListRootVM mPZTaskListRootVM:
                    _dataManagerConnection.ExportTask(mPZTaskListRootVM.DataModel, OverrideCommandFileName);
                    break;
                case MPZFilterVM mPZFilterVM:
                    _dataManagerConnection.ExportFilter(mPZFilterVM.DataModel, OverrideCommandFileName);
                    break;
                case MPZBatchFileListVM mPZBatchFileListVM:
                    _dataManagerConnection.ExportBatchFileList(mPZBatchFileListVM.DataModel, OverrideCommandFileName);
                    break;
                case MPZFileVM mPZFileVM:
                    _dataManagerConnection.ExportFile(mPZFileVM.DataModel, OverrideCommandFileName);
                    break;
                case MPZSubfolderVM mPZSubfolderVM:
                    _dataManagerConnection.ExportFolder(mPZSubfolderVM.DataModel, OverrideCommandFileName);
                    break;
                default:
                    throw new NotImplementedException("Please Implement Export for " + (obj?.GetType().Name ?? "NULL"));
            }
        }

        /// <summary>
        /// Export is offered for model leaves and for any MPZSubfolderVM.
        /// </summary>
        private bool CanExportNode(TreeViewItemVM? obj)
        {
            return obj is not null && (
                obj.IsMpzModelLeaf
                || obj is MPZSubfolderVM
                );
        }

        public RelayCommand<TreeViewItemVM> ExportCommand { get; }
        public RelayCommand<TreeViewItemVM> ImportCommand { get; }
        public override ProjectTreeRootContainer ProjectTreeRootNodes { get; }

        public override string? WindowTitle
        {
            get
            {
                // A blank or whitespace-only project name falls back to the translated default
                // project name.
                if (string.IsNullOrWhiteSpace(_rootVm.ProjectName))
                {
                    return GTLangUtil.GetTranslation("ProjectScreen_DefaultProjectName");
                }
                return _rootVm.ProjectName;
            }
        }
        /// <summary>
        /// Set from outside only; its value is passed unchanged to every import and export call on
        /// the connection.
        /// </summary>
        public string? OverrideCommandFileName { private get; set; }
        /// <summary>
        /// Created on first access and reused afterwards, so bindings always see one command
        /// instance.
        /// </summary>
        public IRelayCommand<TreeViewItemVM> CutCommand
        {
            get
            {
                _cutCommand ??= new RelayCommand<TreeViewItemVM>(ExecuteCutCommand, CanExecuteCutCommand);
                return _cutCommand;
            }
        }

        private bool CanExecuteCutCommand(TreeViewItemVM? selectedNode)
        {
            return CanExecuteCut(selectedNode);
        }

        /// <summary>
        /// Checks run in order and the first match returns. A selected root is refused. Batch, task
        /// and filter subfolders qualify only when their parent is not the root, MPZTaskListRootVM
        /// qualifies whatever its selection state, and the other listed types qualify only while
        /// selected. A failed typed check does not return false on its own, so later checks still
        /// run.
        /// </summary>
        private static bool CanExecuteCut(TreeViewItemVM? selectedNode)
        {
            if (selectedNode == null)
            {
                return false;
            }

            if (selectedNode is MPZRootNodeVM
                && selectedNode.IsSelected)
            {
                return false;
            }

            if (selectedNode is MPZBatchRulesSubfolderVM
                && selectedNode.IsSelected
                && selectedNode.Parent is not MPZRootNodeVM)
            {
                return true;
            }

            if (selectedNode is MPZBatchFileListVM
                && selectedNode.IsSelected)
            {
                return true;
            }

            if (selectedNode is MPZBatchRulesVM
                && selectedNode.IsSelected)
            {
                return true;
            }

            if (selectedNode is MPZTaskListSubfolderVM
                && selectedNode.IsSelected
                && selectedNode.Parent is not MPZRootNodeVM)
            {
                return true;
            }

            if (selectedNode is MPZTaskListRootVM)
            {
                return true;
            }

            if (selectedNode is MPZFilterSubfolderVM
                && selectedNode.IsSelected
                && selectedNode.Parent is not MPZRootNodeVM)
            {
                return true;
            }

            if (selectedNode is MPZFilterVM
                && selectedNode.IsSelected)
            {
                return true;
            }

            if (selectedNode is MPZFileVM
                && selectedNode.IsSelected)
            {
                return true;
            }

            if (selectedNode is MPZSubfolderVM && selectedNode.IsSelected)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies before deleting, so the node's content is on the clipboard first. An exception
        /// from the copy propagates out of this method and leaves the node in place.
        /// </summary>
        private void ExecuteCutCommand(TreeViewItemVM? selectedNode)
        {
            if (selectedNode != null)
            {
                ExecuteCopy(selectedNode);
                DeleteNode(selectedNode);
            }
        }

        /// <summary>
        /// Does nothing until InitClipboardService has supplied a service. Each branch clears the
        /// clipboard folder, writes the node there under the name kept in Name, and puts the
        /// resulting path on the clipboard through the dispatcher.
        /// </summary>
        private void CopyToClipboard(TreeViewItemVM selectedNode)
        {
            if (_clipboardService != null)
            {
                // One XML writer serves whichever branch runs.
                DataIOWriter<XmlWriter> writer = new DataIOWriter<XmlWriter>(new CommonSource.SerializerFactories.XmlSerializerFactory());
                if (selectedNode is MPZBatchFileListVM batchFileVM)
                {
                    // A batch file list is copied as a CSV; for example, FileName jobs gives
                    // jobs.csv in the clipboard folder.
                    Name = batchFileVM.FileName + ".csv";
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    batchFileVM.CopyToClipboard(writer, path, Manager);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(Path.Combine(_pathToClipboardDir, Name)));
                    return;
                }
                if (selectedNode is MPZBatchRulesSubfolderVM batchSubfolderVM)
                {
                    // If reading FileName throws, the fallback copyFromClipboard.xml is used
                    // instead.
                    try
                    {
                        Name = batchSubfolderVM.FileName;
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    // WriteMPX receives the folder, not the combined path. The clipboard entry is
                    // the folder path joined with Name.
                    batchSubfolderVM.DataModel.WriteMPX(_pathToClipboardDir, writer);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                    return;
                }
                if (selectedNode is MPZTaskListSubfolderVM taskSubfolderVM)
                {
                    try
                    {
                        Name = taskSubfolderVM.FileName;
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    taskSubfolderVM.DataModel.WriteMPX(_pathToClipboardDir, writer);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                    return;
                }
                if (selectedNode is MPZTaskListRootVM taskRootVM)
                {
                    try
                    {
                        // Task lists get an .xml suffix added to FileName, so nightly becomes
                        // nightly.xml. The fallback name already ends in .xml and gets no second
                        // suffix.
                        Name = taskRootVM.FileName + ".xml";
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    ((DataManager)Manager).ExportTaskList(writer, path, taskRootVM.DataModel);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                }
                if (selectedNode is MPZBatchRulesVM batchRulesVM)
                {
                    try
                    {
                        Name = batchRulesVM.FileName + ".xml";
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    ((DataManager)Manager).ExportBatchRules(writer, path, batchRulesVM.DataModel);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                }
                if (selectedNode is MPZSubfolderVM mPZSubfolderVM)
                {
                    try
                    {
                        Name = mPZSubfolderVM.FileName;
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    // Plain subfolders also receive the data manager connection, which the filter
                    // branches pass as null.
                    mPZSubfolderVM.CopyToClipboard(writer, _pathToClipboardDir, null, _dataManagerConnection);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                }
                if (selectedNode is MPZFilterSubfolderVM)
                {
                    try
                    {
                        Name = selectedNode.FileName;
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    selectedNode.CopyToClipboard(writer, _pathToClipboardDir, null, null);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                }
                if (selectedNode is MPZFilterVM)
                {
                    try
                    {
                        Name = selectedNode.FileName;
                    }
                    catch
                    {
                        Name = _copyFromCb;
                    }
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    // Here the .xml suffix is added only to the path. Name keeps the bare
                    // FileName, while the clipboard receives Name plus .xml.
                    string path = Path.Combine(_pathToClipboardDir, Name + ".xml");
                    selectedNode.CopyToClipboard(writer, _pathToClipboardDir, null, null);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                    return;
                }
                // A file node is copied as the file itself, so a cut does not lose it.
                if (selectedNode is MPZFileVM fileVM)
                {
                    Name = fileVM.FileName;
                    ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                    string path = Path.Combine(_pathToClipboardDir, Name);
                    // The source is the file's relative path resolved by the connection.
                    // ClearDirectory runs first on the folder, and File.Copy without an overwrite
                    // flag throws if the target already exists.
                    File.Copy(_dataManagerConnection.ResolveRelativePath(fileVM.RelativePath), path);
                    _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(path));
                    return;
                }
            }
        }

        /// <summary>
        /// Name of the last file or folder written by CopyToClipboard; it is read only inside that
        /// method.
        /// </summary>
        private string? Name { get; set; }

        /// <summary>
        /// Null throws ArgumentNullException. Otherwise the node goes to DeleteNodeCommand, but
        /// only when its type is one that IsValidNode accepts.
        /// </summary>
        private void DeleteNode(TreeViewItemVM selectedNode)
        {
            ArgumentNullException.ThrowIfNull(selectedNode, nameof(selectedNode));
            if (IsValidNode(selectedNode))
            {
                DeleteNodeCommand.Execute(selectedNode);
            }
        }

        /// <summary>
        /// The nine node types that copy, and the delete step of cut, act on. Any other type is
        /// ignored without an error.
        /// </summary>
        private bool IsValidNode(TreeViewItemVM selectedNode)
        {
            return selectedNode is MPZBatchFileListVM
                || selectedNode is MPZBatchRulesSubfolderVM
                || selectedNode is MPZTaskListSubfolderVM
                || selectedNode is MPZTaskListRootVM
                || selectedNode is MPZBatchRulesVM
                || selectedNode is MPZFileVM
                || selectedNode is MPZSubfolderVM
                || selectedNode is MPZFilterSubfolderVM
                || selectedNode is MPZFilterVM;
        }

        /// <summary>
        /// Must be called before copy or paste work. While the service is null, CopyToClipboard
        /// writes nothing and paste stays disabled.
        /// </summary>
        public void InitClipboardService(IClipboardService cService)
        {
            this._clipboardService = cService;
        }

        public void InitClipboardMonitor(IClipboardMonitor clipboardMonitor)
        {
            this._clipboardMonitor = clipboardMonitor;
        }

        public IRelayCommand<TreeViewItemVM> PasteCommand
        {
            get
            {
                _pasteCommand ??= new RelayCommand<TreeViewItemVM>(ExecutePasteCommand, CanExecutePasteCommand);
                return _pasteCommand;
            }
        }

        /// <summary>
        /// Paste is enabled for any selected node while the clipboard holds non-empty text or at
        /// least one file. The target type is checked only when the paste runs.
        /// </summary>
        private bool CanExecutePasteCommand(TreeViewItemVM? selectedNode)
        {
            if (_clipboardService == null || selectedNode == null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(_clipboardService?.GetTextFromClipboard()) || _clipboardService.IsAnyFileAvailable())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses the paste routine by target type. Any exception from those routines is swallowed
        /// here, and nothing is reported.
        /// </summary>
        private void ExecutePasteCommand(TreeViewItemVM? selectedNode)
        {
            if (_clipboardService == null)
            {
                return;
            }
            try
            {
                if (selectedNode is MPZBatchRulesSubfolderVM)
                {
                    PasteNodeToBatchSubfolder(selectedNode);
                }
                if (selectedNode is MPZTaskListSubfolderVM)
                {
                    PasteNodeToTaskSubfolder((MPZTaskListSubfolderVM)selectedNode);
                }
                if (selectedNode is MPZSubfolderVM)
                {
                    PasteNodeToSubfolder((MPZSubfolderVM)selectedNode);
                }
                if (selectedNode is MPZFilterSubfolderVM)
                {
                    PasteNodeToFilterSubfolder((MPZFilterSubfolderVM)selectedNode);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Needs a clipboard folder and a Manager that is a DataManager; otherwise it returns
        /// without pasting.
        /// </summary>
        private void PasteNodeToBatchSubfolder(TreeViewItemVM selectedNode)
        {
            if (_pathToClipboardDir != null)
            {
                if (Manager is not DataManager dataManager)
                {
                    return;
                }
                DataIOReader<XmlReader> reader = new DataIOReader<XmlReader>(new CommonSource.SerializerFactories.XmlSerializerFactory());
                // Clipboard text takes priority. The string goes to XmlValidator.IsStringValidXml
                // and the method returns, so files are pasted only when there is no text.
                var str = _clipboardService?.GetTextFromClipboard();
                if (!string.IsNullOrEmpty(str))
                {
                    XmlValidator.IsStringValidXml(str);
                    return;
                }
                // Each file path is handed to the batch folder's Paste, together with the shared
                // XML reader and the data manager.
                System.Collections.Specialized.StringCollection files = _clipboardService.GetFiles();
                if (files.Count >= 0)
                {
                    // VerifyCanPaste is all-or-nothing: one empty or missing path cancels the
                    // whole paste.
                    if (VerifyCanPaste(files))
                    {
                        // The try wraps the whole loop, so an exception stops the remaining paths
                        // while the ones already pasted stay.
                        try
                        {
                            foreach (string path in files)
                            {
                                if (path == null)
                                {
                                    continue;
                                }
                                ((MPZBatchRulesSubfolderVM)selectedNode).Paste(reader, path, dataManager);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the batch paste but without the text branch: clipboard files go to the task
        /// folder's Paste.
        /// </summary>
        private void PasteNodeToTaskSubfolder(MPZTaskListSubfolderVM selectedNode)
        {
            ArgumentNullException.ThrowIfNull(selectedNode, nameof(selectedNode));
            if (_pathToClipboardDir != null)
            {
                if (Manager is not DataManager dataManager)
                {
                    return;
                }
                DataIOReader<XmlReader> reader = new DataIOReader<XmlReader>(new CommonSource.SerializerFactories.XmlSerializerFactory());
                StringCollection files = _clipboardService.GetFiles();
                if (files.Count >= 0)
                {
                    if (VerifyCanPaste(files))
                    {
                        try
                        {
                            foreach (string path in files)
                            {
                                if (path == null)
                                {
                                    continue;
                                }
                                selectedNode.Paste(reader, path, dataManager);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Directories are copied as folder trees, and any other path is imported as a file.
        /// </summary>
        private void PasteNodeToSubfolder(MPZSubfolderVM selectedNode)
        {
            if (_pathToClipboardDir != null)
            {
                if (Manager is not DataManager dataManager)
                {
                    return;
                }
                DataIOReader<XmlReader> reader = new DataIOReader<XmlReader>(new CommonSource.SerializerFactories.XmlSerializerFactory());
                StringCollection files = _clipboardService.GetFiles();
                if (files.Count >= 0)
                {
                    if (VerifyCanPaste(files))
                    {
                        try
                        {
                            foreach (string? sourceFilePath in files)
                            {
                                if (sourceFilePath == null)
                                {
                                    continue;
                                }                                
                                // A directory path becomes a new subfolder, which PasteDirectory
                                // fills recursively.
                                if (Directory.Exists(sourceFilePath))
                                {
                                    PasteDirectory(sourceFilePath, selectedNode);
                                    continue;
                                }
                                else
                                {
                                    // A path whose file-name part is empty is skipped, as is a
                                    // file for which the connection's import returns null.
                                    if (!string.IsNullOrEmpty(Path.GetFileName(sourceFilePath)))
                                    {
                                        var file = _dataManagerConnection.ImportFile(sourceFilePath);
                                        if (file is not null)
                                        {
                                            PasteFile(selectedNode, file);
                                        }
                                    }
                                    continue;
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }        

        /// <summary>
        /// Adds the folder node first, then its files, then each subdirectory depth-first. For
        /// example, copying models with a child folder sub yields a models node holding its files,
        /// followed by a sub node inside it.
        /// </summary>
        private void PasteDirectory(string sourceDir, MPZSubfolderVM subfolderVM)
        {
            // add sourceDir as a subfolder to currently selected subfolder
            var sourceFolderDataModel = new MPZSubfolderDM(Path.GetFileName(sourceDir));
            var sourceFolderVM = new MPZSubfolderVM(sourceFolderDataModel);
            _ = subfolderVM.AddAndLinkChild(sourceFolderVM);

            DirectoryInfo dir = new DirectoryInfo(sourceDir);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory not found: " + dir.FullName);
            }
            // Subdirectories are listed before the files are imported, but they are pasted only
            // after all of this folder's files.
            DirectoryInfo[] subDirs = dir.GetDirectories();
            foreach (FileInfo file in dir.GetFiles())
            {
                var file2 = _dataManagerConnection.ImportFile(file.FullName);
                if (file2 is not null)
                {
                    PasteFile(sourceFolderVM, file2);
                }
            }
            foreach(DirectoryInfo srcDir in subDirs)
            {
                PasteDirectory(srcDir.FullName, sourceFolderVM);
            }
            // Expands the receiving folder so the new subtree is visible.
            subfolderVM.IsExpanded = true;
        }

        /// <summary>
        /// Copies the file into the folder's resolved directory, then links a new file node and
        /// expands the folder.
        /// </summary>
        private void PasteFile(MPZSubfolderVM selectedNode, MPZFileDM file)
        {
            var fileFolder = selectedNode.RelativePath;
            file.CopyToMPXDirectory(_dataManagerConnection.ResolveRelativePath(fileFolder));
            var fileVM = new MPZFileVM(file);
            _ = selectedNode.AddAndLinkChild(fileVM);
            selectedNode.IsExpanded = true;
        }

        /// <summary>
        /// Same checks as the other paste routines. Each path goes to the filter folder's Paste
        /// with a null data manager.
        /// </summary>
        private void PasteNodeToFilterSubfolder(MPZFilterSubfolderVM selectedNode)
        {
            if (_pathToClipboardDir != null)
            {
                if (Manager is not DataManager dataManager)
                {
                    return;
                }
                DataIOReader<XmlReader> reader = new DataIOReader<XmlReader>(new CommonSource.SerializerFactories.XmlSerializerFactory());
                StringCollection files = _clipboardService.GetFiles();
                if (files.Count >= 0)
                {
                    if (VerifyCanPaste(files))
                    {
                        try
                        {
                            foreach (string path in files)
                            {
                                if (path == null)
                                {
                                    continue;
                                }
                                selectedNode.Paste(reader, path, null);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false on the first empty path, or on a path that is neither an existing file nor
        /// an existing directory. An empty collection passes, and the caller's loop then pastes
        /// nothing.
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
                if (!File.Exists(path) && !Directory.Exists(path))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Created lazily on first access, like CutCommand and PasteCommand.
        /// </summary>
        public IRelayCommand<TreeViewItemVM> CopyCommand
        {
            get
            {
                _copyCommand ??= new RelayCommand<TreeViewItemVM>(ExecuteCopyCommand, CanExecuteCopyCommand);
                return _copyCommand;
            }
        }

        /// <summary>
        /// Enabling is left to the node's own CanBeCopied, while ExecuteCopy further limits the
        /// copy to IsValidNode types.
        /// </summary>
        private bool CanExecuteCopyCommand(TreeViewItemVM? selectedNode)
        {
            if (selectedNode is null)
            {
                return false;
            }
            return selectedNode.CanBeCopied();
        }

        /// <summary>
        /// Exceptions from writing the clipboard files are swallowed here. The cut path lets them
        /// escape, before any delete.
        /// </summary>
        private void ExecuteCopyCommand(TreeViewItemVM? selectedNode)
        {
            try
            {
                ExecuteCopy(selectedNode);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Shared by copy and cut; a null node, or one outside the IsValidNode types, is ignored.
        /// </summary>
        private void ExecuteCopy(TreeViewItemVM? selectedNode)
        {
            if (selectedNode is not null && IsValidNode(selectedNode))
            {
                CopyToClipboard(selectedNode);
            }
        }
    }
}
