/*
 * Drives the batch page's project tree and its copy, cut, paste and delete commands. Copy writes
 * the selected node to a file in a clipboard folder next to the manager's temp folder, clearing
 * that folder first, then hands the file path to the clipboard service through the dispatcher.
 * Paste reads the clipboard's file list and asks the target node to load each path.
 * InitClipboardService has to be called before copy or paste does anything, because the service
 * starts as null. Changing the selected tree node refreshes it: rule containers collect their
 * files and single rules update their preview.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml;

// Disable "warning CA1416: This call site is reachable on all platforms. 'Clipboard' is unsupported on: 'ios'"
#pragma warning disable CA1416

namespace ModelProcessor.ViewModels;

/// <summary>
/// Holds no data beyond what EventArgs provides.
/// </summary>
public class BatchItemCreatedOrRemoved : EventArgs {
}

public class BatchPageVM : AbsPageVM {
    /// <summary>
    /// Clipboard calls go through this dispatcher. A single rule is posted with InvokeAsync; the
    /// other copy branches use the blocking Invoke.
    /// </summary>
    private readonly IDispatcherWrapper _dispatcher;
    /// <summary>
    /// This is the "clipboard" folder next to the temp folder. It stays null when the manager is
    /// not a DataManager, and both paste methods then return without doing anything.
    /// </summary>
    private readonly string? _pathToClipboardDir;
    private readonly IPathManager _manager;
    private RelayCommand<TreeViewItemVM>? _copyCommand;
    private IClipboardService? _clipboardService;
    private RelayCommand<TreeViewItemVM>? _pasteCommand;
    private IRelayCommand<TreeViewItemVM>? _deleteOutputCommand;
    private IRelayCommand<TreeViewItemVM>? _deleteFileListCommand;
    private IRelayCommand<TreeViewItemVM>? _cutNodeCommand;
    /// <summary>
    /// Base file name for copied nodes, used when reading the selected node's FileName throws.
    /// </summary>
    private readonly string _copyFromCb = "copyFromClipboard.xml";
    
    public BatchPageVM(MPZRootNodeVM root,
        MPSettings settings,
        GTStatusBarVM statusBarVm,
        IDispatcherWrapper dispatcher,
        UndoRedoContainer undoRedoContainer,
        IPathManager manager) : base(root, settings, statusBarVm, undoRedoContainer) {
        // The batch screen needs a batch rules folder, so construction fails fast without one.
        if (root.BatchRulesRootFolder == null) {
            throw new NotSupportedException("Cannot create a Batch Screen without a Batch Rules Subfolder!");
        }

        ProjectTreeRootNodes = new ProjectTreeRootContainer(root.BatchRulesRootFolder);

        // Subscribes to its own property changes so that each new selection refreshes the chosen
        // node before it is shown.
        PropertyChanged += (_, e) => {
            if (e.PropertyName == nameof(CurrentSelectedTreeNode)) {
                if (CurrentSelectedTreeNode is MPZBatchRulesVM rulesVm) {
                    rulesVm.CollectFiles();
                } else if (CurrentSelectedTreeNode is BatchRuleVM ruleVm) {
                    ruleVm.UpdatePreview();
                }
            }
        };

        _manager = manager;
        // When TempPath is /x/temp, the steps below turn it into /x/clipboard: first move up to
        // the parent folder, then combine it with "clipboard".
        string? exeDirectory = (_manager as DataManager)?.TempPath;

        if (exeDirectory != null) {
            // Get the DirectoryInfo object for the current directory
            var directoryInfo = new DirectoryInfo(exeDirectory);

            // Get the parent directory
            var parentDirectory = directoryInfo.Parent;

            // Check if there is a parent folder
            if (parentDirectory != null && !string.IsNullOrEmpty(parentDirectory.FullName)) {
                exeDirectory = parentDirectory.FullName; // Move to the parent directory
            } else {
                // No parent folder exists
                throw new DirectoryNotFoundException($"Could not find the specified directory.");
            }


            exeDirectory = Path.Combine(exeDirectory, "clipboard");
            if (!Directory.Exists(exeDirectory)) {
                // The folder is created on first use, so the copy branches can write into it right
                // away.
                Directory.CreateDirectory(exeDirectory);
            }
            
            _pathToClipboardDir = exeDirectory;
        }

        // we will use this as a global dispatcher to invoke things when clipboard file service is being accessed
        _dispatcher = dispatcher;


        // Looks for the first root child that is a batch rules subfolder.
        var oldSimCollectRoot = root.Children.FirstOrDefault(item => item is MPZBatchRulesSubfolderVM);

        // Make sure this is only done once after creation. All other times the Batch folder will be moved around,
        // but not added again, this means we can also make sure that we only have one instance of this callback
        if ((oldSimCollectRoot is not null ? root.Children.IndexOf(oldSimCollectRoot) : -1) > 0) {
            BatchRootFolder = root.BatchRulesRootFolder; // store innerRoot
            BatchRootFolder.UndoRedoEntryCreated += OnUndoRedoEntryForBatchPageCreated;
        }
    }

    /// <summary>
    /// Passes undo/redo entries raised by tree items to the base page once. It then sets IsHandled
    /// so that this handler, and any other handler that checks the flag, does not record the same
    /// entry again.
    /// </summary>
    private void OnUndoRedoEntryForBatchPageCreated(object? sender,
        UndoRedoEntryCreatedEventArgs args) {
            if (sender is TreeViewItemVM && !args.IsHandled) {
                base.OnUndoRedoCreated(sender, args);
                args.IsHandled = true;
            }
        }

        private MPZBatchRulesSubfolderVM BatchRootFolder { get; }
        public override ProjectTreeRootContainer ProjectTreeRootNodes { get; }

        public override string WindowTitle => GTLangUtil.GetTranslation("Batch_Screen_Title");
        public override string HelpKey => "mp_batch_settings";

        public RelayCommand<TreeViewItemVM> CopyBatchNodeCommand {
            get => _copyCommand ??= new RelayCommand<TreeViewItemVM>(ExecuteCopy, CanExecuteCopy);
            set => _copyCommand = value;
        }

        /// <summary>
        /// Returns without doing anything unless there is a clipboard service, a selected node and
        /// a DataManager. Name comes from the node's FileName, or from the fallback if reading it
        /// throws. A rule or rule container named "A" becomes A.xml and a file list becomes A.csv.
        /// Each branch clears the folder, writes the file and then registers its full path.
        /// </summary>
        private void ExecuteCopy(TreeViewItemVM? selectedNode) {
        if (_clipboardService == null || selectedNode == null || _manager is not DataManager handler) {
            return;
        }

        DataIOWriter<XmlWriter> writer = new(new XmlSerializerFactory());
        if (_pathToClipboardDir != null) {
            try {
                // Name is kept in a property so that every branch below builds its file name from
                // the same value.
                Name = selectedNode.FileName;
            } catch (Exception) {
                Name = _copyFromCb;
            }

            if (selectedNode is BatchRuleVM rule) {
                string fullPath = Path.Combine(_pathToClipboardDir, Name + ".xml");
                
                // only one item allowed in clipboard Dir.
                // Since only one xml file is supported in the directory, this will overwrite a possibly existing previous file.
                ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);
                rule.CopyToClipboard(writer, fullPath, handler);

                _dispatcher.InvokeAsync(() => _clipboardService?.AddPathToClipboard(fullPath));
                return;
            } else if (selectedNode is MPZBatchRulesVM ruleContainer) {
                string filename = Name + ".xml";
                
                // only one item allowed in clipboard Dir.
                // Since only one xml file is supported in the directory, this will overwrite a possibly existing previous file.
                ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);

                string fullPath = Path.Combine(_pathToClipboardDir, filename);
                ruleContainer.CopyToClipboard(writer, fullPath, handler);
                
                _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(fullPath));
            }

            if (selectedNode is MPZBatchFileListVM fileList) {
                string name = Name + ".csv";
                
                // only one item allowed in clipboard Dir.
                // Since only one csv file is supported in the directory, this will overwrite a possibly existing previous file.
                ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);

                string fullPath = Path.Combine(_pathToClipboardDir, name);
                fileList.CopyToClipboard(writer, fullPath, handler);

                _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(Path.Combine(_pathToClipboardDir, name)));
                return;
            }
        }

        // A subfolder is written into the clipboard folder itself rather than to a named file. The
        // path registered is the folder plus Name, with no extension added.
        if (selectedNode is MPZBatchRulesSubfolderVM rulesFolder) {
            ClipboardFileHandler.ClearDirectory(_pathToClipboardDir);

            string filePath = Path.Combine(_pathToClipboardDir, Name);
            rulesFolder.CopyToClipboard(writer, _pathToClipboardDir);

            _dispatcher.Invoke(() => _clipboardService.AddPathToClipboard(filePath));
        }
    }

    private string? Name { get; set; }

    /// <summary>
    /// Until this runs, copy does nothing and paste reports that it cannot run.
    /// </summary>
    public void InitClipboardService(IClipboardService cService) {
        _clipboardService = cService;
    }

    /// <summary>
    /// Whether a node can be copied is decided by the node itself; a null node cannot be copied.
    /// </summary>
    private bool CanExecuteCopy(TreeViewItemVM? selectedNode) {
        return selectedNode?.CanBeCopied() ?? false;
    }

    public RelayCommand<TreeViewItemVM> PasteBatchNodeCommand {
        get => _pasteCommand ??= new RelayCommand<TreeViewItemVM>(ExecutePaste, CanExecutePaste);
        set => _pasteCommand = value;
    }

    private bool CanExecutePaste(TreeViewItemVM? selectedNode) {
        return VerifyCanExecutePaste(selectedNode);
    }

    /// <summary>
    /// Only checks that a service and a node are present and that the clipboard holds some file.
    /// File types and the kind of target node are checked later, in the paste methods.
    /// </summary>
    private bool VerifyCanExecutePaste(TreeViewItemVM? selectedNode) {
        if (_clipboardService == null || selectedNode == null)
            return false;

        if (_clipboardService.IsAnyFileAvailable()) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only subfolders and rule containers accept a paste; for any other node the command does
    /// nothing.
    /// </summary>
    private void ExecutePaste(TreeViewItemVM? selectedNode) {
        if (selectedNode is MPZBatchRulesSubfolderVM vmSubfolder) {
            PasteNodeToBatchSubfolder(vmSubfolder);
        } else if (selectedNode is MPZBatchRulesVM mpzBatchRulesVm) {
            PasteToMPZBatchRulesVM(mpzBatchRulesVm);
        }
    }


    /// <summary>
    /// Pastes each non-null clipboard path into the subfolder. Any exception is swallowed, so the
    /// first path that fails ends the loop and the paths after it are skipped without notice.
    /// </summary>
    private void PasteNodeToBatchSubfolder(TreeViewItemVM? selectedNode) {
        if (_pathToClipboardDir == null || _manager is not DataManager handler) {
            return;
        }

        var paths = _clipboardService!.GetFiles();
        
        DataIOReader<XmlReader> reader = new(new XmlSerializerFactory());
        if (paths.Count >= 0 && VerifyCanPaste(paths)) {
            try {
                foreach (string? path in paths) {
                    if (path != null) ((MPZBatchRulesSubfolderVM)selectedNode!).Paste(reader, path, handler);
                }
            } catch {
                // ignored
            }
        }
    } 

    /// <summary>
    /// Rejects the whole list if any entry is empty, does not exist, or is a folder whose name ends
    /// in .csv, .txt or .xml. Existing files pass whatever their extension, so a list holding a.csv
    /// and a plain folder named data is accepted.
    /// </summary>
    private static bool VerifyCanPaste(StringCollection paths) {
        ArgumentNullException.ThrowIfNull(paths, nameof(paths));

        foreach (string path in paths) {
            if (string.IsNullOrEmpty(path)) {
                return false;
            }

            if (!File.Exists(path) && !Directory.Exists(path)) {
                return false;
            }

            string extension = Path.GetExtension(path);
            if (!File.Exists(path)) {// entry is a directory, not a file
                if (extension is ".csv" or ".txt" or ".xml") {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Unlike the subfolder paste, this one only runs when the clipboard list passes the ".xml"
    /// extension check. Each path is then loaded into the rule container, and exceptions are
    /// swallowed in the same way.
    /// </summary>
    private void PasteToMPZBatchRulesVM(MPZBatchRulesVM vm) {
        if (_pathToClipboardDir == null || _manager is not DataManager handler) {
            return;
        }


        var paths = _clipboardService!.GetFiles();

        DataIOReader<XmlReader> reader = new(new XmlSerializerFactory());
        if (paths.Count >= 0 && ClipboardFileHandler.ContainsOnlyFilesWithDesireExtension(paths, ".xml")) {
            try {
                foreach (string? path in paths) {
                    if (path != null) vm.Paste(reader, path, handler);
                }
            } catch {
                // ignored
            }
        }
    }

    public IRelayCommand<TreeViewItemVM> DeleteOutcomeRuleCommand =>
        _deleteOutputCommand ??= new RelayCommand<TreeViewItemVM>(
            ExecuteDeleteOutputRule, CanExecuteDeleteOutputRule);

    /// <summary>
    /// Parent is read before the delete so that the undo/redo entry can still be raised on the
    /// node's former parent.
    /// </summary>
    private void ExecuteDeleteOutputRule(TreeViewItemVM? selectedNode) {
        if (selectedNode == null)
            return;
        TreeViewItemVM? selParentNode = selectedNode.Parent;
        DeleteNodeCommand.Execute(selectedNode);

        // raise undo/redo entry
        selParentNode?.RaiseUndoRedoEntryCreated(
            new UndoRedoEntryCreatedEventArgs(new ItemAddedOrRemovedEntry()));
    }

    /// <summary>
    /// Limited to rule container nodes, and only when the general delete command would also allow
    /// the deletion.
    /// </summary>
    private bool CanExecuteDeleteOutputRule(TreeViewItemVM? selectedOutputRule) {
        return selectedOutputRule is MPZBatchRulesVM && DeleteNodeCommand.CanExecute(selectedOutputRule);
    }

    public IRelayCommand<TreeViewItemVM> DeleteFileListCommand =>
        _deleteFileListCommand ??= new RelayCommand<TreeViewItemVM>(
            ExecuteDeleteFileList, CanExecuteDeleteFileList);

    /// <summary>
    /// Deletes the file list but raises no undo/redo entry, unlike deleting an outcome rule or
    /// cutting.
    /// </summary>
    private void ExecuteDeleteFileList(TreeViewItemVM? selectedNode) {
        if (selectedNode == null) return;
        _ = selectedNode.Parent;
        DeleteNodeCommand.Execute(selectedNode);
    }

    private bool CanExecuteDeleteFileList(TreeViewItemVM? selectedNode) {
        return selectedNode is MPZBatchFileListVM && DeleteNodeCommand.CanExecute(selectedNode);
    }

    public IRelayCommand<TreeViewItemVM> CutNodeCommand =>
        _cutNodeCommand ??= new RelayCommand<TreeViewItemVM>(ExecuteCut, CanExecuteCut);

    /// <summary>
    /// Cut depends only on CanBeDeleted, not on CanBeCopied.
    /// </summary>
    private bool CanExecuteCut(TreeViewItemVM? selectedNode) {
        if (selectedNode != null && selectedNode.CanBeDeleted) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Copies, then deletes, then raises an undo/redo entry on the former parent. If the copy
    /// returns early, for example because no clipboard service is set, the node is still deleted.
    /// </summary>
    private void ExecuteCut(TreeViewItemVM? selectedNode) {
        if (selectedNode != null && selectedNode.CanBeDeleted) {
            ExecuteCopy(selectedNode);
            TreeViewItemVM? selParentNode = selectedNode.Parent;
            DeleteNodeCommand.Execute(selectedNode);

            // raise undo/redo entry
            selParentNode?.RaiseUndoRedoEntryCreated(
                new UndoRedoEntryCreatedEventArgs(new ItemAddedOrRemovedEntry()));
        }
    }
}
