/*
 * View model for the run page. It lets the user pick a task list and a run mode, fills the list of
 * model files a batch run will cover, and starts, stops and reports runs through an IMPXProxy. The
 * constructor starts the server and attaches three PropertyChanged handlers. One refreshes the
 * commands when IsRunning changes, AddCurrentModelToHistory serves single-model mode, and
 * UpdateBatchFileListForCurrentSelectedItem serves batch mode. ExecuteRun sets IsRunning, exports
 * the project to a temporary archive, checks the XML entry and the license, then runs either one
 * model or the whole file history. IsRunning is cleared by a complete ExecutionFinished result or
 * by the finally block when no proxy exists, and all four commands read it in their CanExecute
 * checks.
 */
using static ModelProcessorControls.Commands;
using ModelProcessor.Notification;
using ModelProcessor.Client;
using ModelProcessor.Collector;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.CommonSource.Managers.Server;
using ModelProcessor.CommonSource.MPDialogs;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.License;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.UndoRedo;
using static MPClient.NativeGenObject.Types;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using CommunityToolkit.Mvvm.Input;
using LogTree;
using ModelProcessorControls.Translator;

namespace ModelProcessor.ViewModels
{
    public class RunPageVM : AbsPageVM, IClientConnection
    {
        private ObservableCollection<TreeViewItemVM> _batchRoot;
        private readonly IDispatcherWrapper _dispatcher;

        /// <summary>
        /// Init-only, so an object initializer or a derived class can swap the save dialog;
        /// ExportFailedModelsCommand hands it to ExecuteExportFailedModelsToFile.
        /// </summary>
        protected IMPDialog FailedModelsExportFileDialog { get; init; } = new MPSaveFileDialog();
        
        /// <summary>
        /// Never null after construction: either created here or taken from the caller, and renamed
        /// to the translated program-log title in both cases.
        /// </summary>
        public LogTree.Log ProgramLog { get; }

        /// <summary>
        /// The setter raises no change notification; the constructor assigns it once from the batch
        /// rules root folder's children.
        /// </summary>
        public ObservableCollection<TreeViewItemVM> BatchRoot
        {
            get => _batchRoot;
            set => _batchRoot = value;
        }

        /// <summary>
        /// Required at construction. When true, collecting files from a batch rule set blocks until
        /// the collector thread ends. It is separate from Viewless, which controls how the proxy
        /// runs.
        /// </summary>
        public required bool Headless { get; init; }

        private readonly ILogger _log;
        /// <summary>
        /// Default exporter for the temporary file; a RunImmediateData parameter may replace it
        /// with its own TempManager for one run.
        /// </summary>
        private readonly IMPXExporter<XmlWriter> _exporter;

        private bool _isRunning;
        
        /// <summary>
        /// Changes skip the undo stack; the constructor's handler turns each change into a
        /// CanExecute refresh of every command.
        /// </summary>
        public bool IsRunning
        {
            get => _isRunning;
            set => SetPropertyWithoutUndoEntry(ref _isRunning, value);
        }

        private readonly IPathManager _pathManager;

        public override ProjectTreeRootContainer ProjectTreeRootNodes { get; }

        public override string WindowTitle => GTLangUtil.GetTranslation("Run_Screen_Title");

        public override string HelpKey => "mp_run";

        private IMPXProxy? _proxyX;
        /// <summary>
        /// Re-raises the current proxy's event as this page's ExecutionFinished with the same
        /// sender, so the constructor's handler that clears IsRunning sees results from whichever
        /// proxy is attached.
        /// </summary>
        private void OnExecutionFinished(object sender, ExecutionResult result)
        {
            ExecutionFinished?.Invoke(sender, result);
        }
        internal IMPXProxy? Proxy
        {
            get
            {
                return _proxyX;
            }
            // Unsubscribes the old proxy before storing the new one, so only the attached proxy
            // can raise ExecutionFinished here; assigning null simply detaches.
            set
            {
                if (_proxyX != null)
                {
                    _proxyX.ExecutionFinished -= OnExecutionFinished;
                }
                _proxyX = value;
                if (_proxyX != null)
                {
                    _proxyX.ExecutionFinished += OnExecutionFinished;
                }
            }
        }

        private RunMode _mode;

        /// <summary>
        /// Any mode other than CURRENT switches batch handling on, and the IsBatchActive change
        /// feeds both file-history handlers. RunCommand is refreshed directly because CanExecuteRun
        /// branches on the mode.
        /// </summary>
        public RunMode SelectedRunMode
        {
            get => _mode;
            set
            {
                SetPropertyWithoutUndoEntry(ref _mode, value);
                IsBatchActive = _mode != RunMode.CURRENT;
                RunCommand.NotifyCanExecuteChanged();
            }
        }

        private bool _isBatchActive;
        public bool IsBatchActive
        {
            get => _isBatchActive;
            set => SetPropertyWithoutUndoEntry(ref _isBatchActive, value);
        }

        private string _currentSelectedBatchNodeName;
        public string CurrentSelectedBatchNodeName
        {
            // With no batch node selected, the getter overwrites the stored name with the
            // translated prompt, so the last node's name is not shown after the selection is
            // cleared.
            get
            {
                if (CurrentSelectedBatchNode == null)
                {
                    SetPropertyWithoutUndoEntry(ref _currentSelectedBatchNodeName,
                        GTLangUtil.GetTranslation("Run_Screen_SelectBatchItem_Title"));
                }

                return _currentSelectedBatchNodeName;
            }
            set => SetPropertyWithoutUndoEntry(ref _currentSelectedBatchNodeName, value);
        }

        private TreeViewItemVM? _selectedBatchNode;
        public TreeViewItemVM? CurrentSelectedBatchNode
        {
            get => _selectedBatchNode;
            // Clearing the selection only raises a change for the name, which makes the getter
            // above swap in the prompt.
            set
            {
                SetPropertyWithoutUndoEntry(ref _selectedBatchNode, value);
                if (CurrentSelectedBatchNode != null)
                    CurrentSelectedBatchNodeName = CurrentSelectedBatchNode.DisplayFileName;
                else
                    OnPropertyChanged(nameof(CurrentSelectedBatchNodeName));
            }
        }

        /// <summary>
        /// The selected node's FileHistory decides whether Run and the failed-model export are
        /// enabled, so a change to it, or a change to all properties (null name), re-queries the
        /// commands.
        /// </summary>
        protected override void CurrentSelectedTreeNodeOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.CurrentSelectedTreeNodeOnPropertyChanged(sender, e);
            if (e.PropertyName is null or nameof(FileHistory))
                NotifyCurrentNodeCommandsChanged();
        }

        /// <summary>
        /// Batch-mode handler: for changes to the batch node, the tree node, IsBatchActive, or all
        /// properties, it fills the selected task list root's FileHistory from the selected batch
        /// node. Other nodes or property names leave the history untouched.
        /// </summary>
        public void UpdateBatchFileListForCurrentSelectedItem(object? sender, PropertyChangedEventArgs e)
        {
            if (IsBatchActive && e.PropertyName is 
                    null or nameof(CurrentSelectedBatchNode) or nameof(CurrentSelectedTreeNode) or nameof(IsBatchActive))
                
                
            {
                switch (CurrentSelectedTreeNode)
                {
                    // Unless the batch node itself changed, a history that already holds files is
                    // kept. It holds files when it has more than one entry or a single entry with
                    // a non-blank name. For example, switching to batch mode with three files
                    // listed keeps them, while picking another batch node clears and refills them.
                    case MPZTaskListRootVM taskListRoot 
                        when CurrentSelectedBatchNode is MPZBatchRulesVM ruleSet:
                        
                        if (e.PropertyName != nameof(CurrentSelectedBatchNode) &&
                            (taskListRoot.FileHistory.Files.Count > 1 ||
                             taskListRoot.FileHistory.Files.Count == 1 &&
                             !String.IsNullOrWhiteSpace(taskListRoot.FileHistory.Files[0].FullFileName)))
                        {
                            return;
                        }

                        // Loading is set before clearing, so CanExecuteRun, which needs Finished
                        // in batch mode, keeps Run disabled. This branch leaves LoadState at
                        // Loading after CollectFiles returns; only the file-list branch sets
                        // Finished itself.
                        taskListRoot.FileHistory.LoadState = LoadingStatus.Loading;
                        taskListRoot.FileHistory.Files.Clear();
                        ruleSet.CollectFiles(taskListRoot.FileHistory);
                        if (Headless)
                        {
                            _log.Info("Waiting for batch rule set to finish collecting files...");
                            // The null-conditional skips the wait when no collector thread exists.
                            FileCollectorThread.Thread?.Join();
                        }
                        break;
                    case MPZTaskListRootVM taskListRoot 
                        when CurrentSelectedBatchNode is MPZBatchFileListVM filesList:
                        
                        if (e.PropertyName != nameof(CurrentSelectedBatchNode) &&
                            (taskListRoot.FileHistory.Files.Count > 1 ||
                             taskListRoot.FileHistory.Files.Count == 1 &&
                             !String.IsNullOrWhiteSpace(taskListRoot.FileHistory.Files[0].FullFileName)))
                        {
                            return;
                        }

                        taskListRoot.FileHistory.LoadState = LoadingStatus.Loading;
                        taskListRoot.FileHistory.Files.Clear();
                        // Blank names are dropped, and each remaining name becomes a new entry
                        // object, so the history does not share entries with the batch file list.
                        taskListRoot.FileHistory.Files.AddRange(filesList.Files.Files
                            .Where(f => !String.IsNullOrWhiteSpace(f.FullFileName))
                            .Select(f => new MPZBatchFileListEntryVM(new MPZBatchFileListEntryDM(f.FullFileName))));
                        taskListRoot.FileHistory.LoadState = LoadingStatus.Finished;
                        break;
                }
                // Reached after either branch and also when no case matched, so commands are
                // re-queried whenever the handler passes the first check.
                NotifyCurrentNodeCommandsChanged();
            }
        }

        /// <summary>
        /// Single-model counterpart of the batch handler. On a tree selection, a batch toggle or a
        /// change to all properties, it asks the task list root for its current model entry and
        /// then selects the last history entry.
        /// </summary>
        private void AddCurrentModelToHistory(object? sender, PropertyChangedEventArgs e)
        {
            if (!IsBatchActive)
            {
                if (e.PropertyName is null or nameof(CurrentSelectedTreeNode) or nameof(IsBatchActive))
                {
                    TreeViewItemVM? newVal = CurrentSelectedTreeNode;
                    if (newVal is MPZTaskListRootVM vm)
                    {
                        // Merely selecting the node leaves a history holding one blank entry as it
                        // is; the other triggers still go on to call CurrentModel.
                        if (e.PropertyName == nameof(CurrentSelectedTreeNode) && vm.FileHistory.Files.Count == 1 &&
                            String.IsNullOrWhiteSpace(vm.FileHistory.Files[0].FullFileName))
                        {
                            return;
                        }
                        vm.CurrentModel();
                        // The selection is posted at Background priority so it lands after the
                        // pending updates; without a WPF Application nothing is selected.
                        if (vm.FileHistory.Files.Count > 0)
                            Application.Current?.Dispatcher.BeginInvoke(() =>
                                vm.FileHistory.Files[^1].IsSelected = true, DispatcherPriority.Background);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. The exporter null check throws before the server starts, while the
        /// task list root check comes after the server start and the handler wiring.
        /// BatchRulesRootFolder is read without a null check.
        /// </summary>
        internal RunPageVM(
            MPZRootNodeVM root,
            IMPXExporter<XmlWriter> exporter, 
            IMPSettings settings, 
            GTStatusBarVM statusBarVm,
            ILogger log, 
            IDispatcherWrapper dispatcher, 
            UndoRedoContainer undoRedoContainer,
            IPathManager pathManager,
            Log? programLog = null
            ) : base(root, settings, statusBarVm, undoRedoContainer)
        {
            if (programLog == null)
            {
                ProgramLog = (new Log() { Name = GTLangUtil.GetTranslation("RunScreen_Log_ProgramLog") });
            }
            else
            {
                ProgramLog = programLog;
                ProgramLog.Name = GTLangUtil.GetTranslation("RunScreen_Log_ProgramLog");
            }

            _dispatcher = dispatcher;
            _log = log;
            _exporter = exporter ?? throw new ArgumentNullException(nameof(exporter), "Argument cannot be null.");
            PropertyChanged += (_, args) =>
            {
                if (nameof(IsRunning).Equals(args.PropertyName))
                {
                    NotifyCurrentNodeCommandsChanged();
                }
            };
            PropertyChanged += AddCurrentModelToHistory;
            PropertyChanged += UpdateBatchFileListForCurrentSelectedItem;

            // StartServer's returned text is logged as is at Info level.
            string timeSinceServerStart = ServerManager.StartServer();
            _log.Info(timeSinceServerStart);

            if (root.TaskListRootFolder == null)
            {
                throw new NotSupportedException("Cannot show a Run Page without an Actions Root Folder!");
            }
            ProjectTreeRootNodes = new ProjectTreeRootContainer(root.TaskListRootFolder);
            _pathManager = pathManager;
            BatchRoot = root.BatchRulesRootFolder.Children;
            // Only results marked CompleteRun end the run. IsRunning is cleared through the
            // injected dispatcher, so results without that flag leave Stop enabled and Run
            // disabled.
            ExecutionFinished += (_, e) =>
            {
                if (e.CompleteRun)
                {
                    dispatcher.BeginInvoke(() =>
                    {
                        IsRunning = false;
                    }, DispatcherPriority.Normal);
                }
            };
        }

        private RelayCommand<object>? _runCommand;

        /// <summary>
        /// Posts every re-query, the base ones included, to the application dispatcher at
        /// Background priority so it can be called from property handlers on any thread. With no
        /// Application, nothing is refreshed.
        /// </summary>
        protected override void NotifyCurrentNodeCommandsChanged()
        {
            Application.Current?.Dispatcher.BeginInvoke(() =>
            {
                RunCommand.NotifyCanExecuteChanged();
                StopCommand.NotifyCanExecuteChanged();
                RestartServerCommand.NotifyCanExecuteChanged();
                ExportFailedModelsCommand.NotifyCanExecuteChanged();
                base.NotifyCurrentNodeCommandsChanged();
            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// Created lazily; its parameter is either the node to run or a RunImmediateData bundle.
        /// </summary>
        public IRelayCommand<object> RunCommand
        {
            get
            {
                return _runCommand ??= new RelayCommand<object>(ExecuteRun, CanExecuteRun);
            }
        }

        /**
         * if true then the viewless Creo Server will be used. else if false launch Creo with gui.
         */
        public bool Viewless { private get; set; }

        /// <summary>
        /// Runs one task list. The parameter decides the list, the mode and the log target. The
        /// project is exported to a temporary archive that must contain the list's XML entry, the
        /// license is checked, and then either Proxy.Run or Proxy.RunInBatchMode starts. Every
        /// exception is caught and logged, so the command never throws.
        /// </summary>
        private void ExecuteRun(object? selectedTaskNode)
        {
            // Detaches the previous proxy's ExecutionFinished so a proxy is built below from the
            // current settings.
            Proxy = null;
            try
            {
                // Set first so the commands disable before any work; an ArgumentNullException
                // thrown just below ends in the outer catch.
                IsRunning = true;
                MainWindow.UpdateFocusedBindingOnSave();

                if (selectedTaskNode == null)
                {
                    throw new ArgumentNullException(nameof(selectedTaskNode), "Argument cannot be null.");
                }

                RunMode mode = SelectedRunMode;

                MPZTaskListRootVM vm;
                MPZBatchFileListEntryVM? log = null;
                var exporter = _exporter;
                switch (selectedTaskNode)
                {
                    // Immediate data always runs in CURRENT mode against its own log entry,
                    // whatever mode is selected.
                    case RunImmediateData data:
                        vm = data.taskList;
                        log = data.log;
                        mode = RunMode.CURRENT;
                        exporter = data.TempManager ?? exporter;
                        break;
                    // A task node runs its enclosing task list; a node without one ends the run
                    // silently.
                    case AbsTaskNodeVM task:
                        MPZTaskListRootVM? root = task.GetTaskListRoot();
                        if (root == null)
                        {
                            return;
                        }
                        vm = root;
                        break;
                    case MPZTaskListRootVM singleTask:
                        vm = singleTask;
                        break;
                    default: return;
                }

                // When no entry was supplied, the task list's current model entry receives the
                // run's log output.
                if (log == null && mode == RunMode.CURRENT)
                {
                    log = vm.CurrentModel();
                }

                if (!Settings.WindowSettings.TaskScreenLogTreeExpanded)
                {
                    Settings.WindowSettings.TaskScreenLogTreeExpanded = true;
                }
                if (!Settings.WindowSettings.RunScreenLogTreeExpanded)
                {
                    Settings.WindowSettings.RunScreenLogTreeExpanded = true;
                }
                _log.Info("Start execution of action list {actionlist}", vm?.FileName);

                string tempMpzFile = ExportTempMPXFile(exporter);
                if (String.IsNullOrEmpty(tempMpzFile))
                {
                    _log.Fatal("Failed to find temporary MPX file.");
                    return;
                }
                _log.Debug("Saved temporary MPX file to {tempMpzFile}.", tempMpzFile);

                try
                {
                    string relativePath = vm!.RelativePath;
                    // The entry name is the relative path plus ".xml", reduced to its file name.
                    // For example, "Lists\Main" becomes "Lists\Main.xml", and an archive entry
                    // named "Main.xml" is searched for. The full path with the extension is what
                    // the proxy receives.
                    relativePath = String.Concat(relativePath, ".xml");
                    string xmlFileName = Path.GetFileName(relativePath);

                    if (DoesExistRunXmlFile(tempMpzFile, xmlFileName))
                    {
                        _log.Debug("Checking license requirements to run task list {name} in mode {RunMode}",
                            vm.FileName, mode);
                        // The checks run in order: a null license, an unreachable license server
                        // or no license (None), then the per-task requirement. Each logs and returns
                        // without running.
                        if (Settings.License == null)
                        {
                            _log.Error(
                                $"ModelProcessor is not licensed! Running as \"{Settings.License}\" is not allowed!");
                            return;
                        }
                        else if (!Settings.License.CheckLicenseMode() || Settings.License.LicenseMode == LicenseKind.None)
                        {
                            _log.Error($"Could not reach license server to run task list \"{vm.FileName}\" in {mode} mode!");
                            return;
                        }
                        else if (!CheckLicense(vm, Settings.License, mode))
                        {
                            _log.Error(
                                $"Could not find a suitable ModelProcessor {LicenseKind.Rework} license to run task list \"{vm.FileName}\" in {mode} mode!");
                            return;
                        }

                        _log.Debug(
                            "License check passed, running in license mode: {mode}. Running task list {name} from XML file {relativepath} in mode {RunMode}",
                            Settings.License.LicenseMode, vm.FileName, relativePath, mode);

                        if (Proxy == null)
                        {
                            // Viewless becomes the proxy's Headless flag, and a null CreoDir
                            // setting becomes an empty path.
                            Proxy = new MPXProxy(LogManager.GetLogger("MPXProxy"), _dispatcher, _pathManager)
                            {
                                Headless = Viewless,
                                PathToCreo = new CreoRuntimeInfo()
                                {
                                    StartMode = Settings.ModelProcessorSettings.StartMode,
                                    StartCommand = Settings.ModelProcessorSettings.CreoStartCommand,
                                    PathToCreo = Settings.ModelProcessorSettings.CreoDir ?? ""
                                }
                            };
                        }

                        if (mode == RunMode.CURRENT)
                        {
                            // The entry's earlier log is cleared so it shows only this run.
                            // CreoWorkingDir and CreoModelFile are used only in this mode.
                            log!.LogTree.Clear();
                            Proxy.Run(tempMpzFile, relativePath, "127.0.0.1:40351", log, vm.TaskResources,
                                CreoWorkingDir, CreoModelFile);
                        }
                        else
                        {
                            // BATCH_CURRENT_RUNNING_CREO_SESSION skips the installation path
                            // check; every other batch mode needs PathToCreo to exist.
                            if (mode != RunMode.BATCH_CURRENT_RUNNING_CREO_SESSION && 
                                !Proxy.PathToCreo.Exists())
                            {
                                _log.Error($"Failed to run the selected batch mode."
                                           + $" Could not find Creo Parametric directory \"{Proxy.PathToCreo}\"!"
                                           + $" Please adjust the ModelProcessor Creo path to point to the root folder of your Creo Parametric installation, e.g. \"D:\\PTC\\Creo 11.0.1.0\"");
                                // The result marked CompleteRun lets the constructor's handler
                                // clear IsRunning.
                                Proxy.OnExecutionFinished(Proxy, new()
                                {
                                    CompleteRun = true,
                                    ExecutedObjectPosition = ObjectChain.Hybrid,
                                    ExecutedObjectType = ObjectType.Model
                                });
                                return;
                            }

                            // The file history collected earlier supplies the models for the batch
                            // run.
                            var task = Proxy.RunInBatchMode(tempMpzFile, relativePath, "127.0.0.1:40351",
                                vm.TaskResources, vm.FileHistory, mode);
                            if (Viewless)
                            {
                                // When Viewless is set, the call blocks until the batch task ends
                                // and rethrows its failure into the catch blocks below. Otherwise
                                // the method returns at once and the end of the run arrives
                                // through ExecutionFinished.
                                Task.Run(() => task).GetAwaiter().GetResult();
                                _log.Debug("Finished running in headless batch mode ({Mode}).", mode);
                            }
                        }
                    }
                    else
                    {
                        _log.Fatal("Failed to find XML file {file}.", xmlFileName);
                    }
                }
                catch (DirectoryNotFoundException e)
                {
                    _log.Fatal(e, "Failed to find relative xml file path.");
                }
                catch (OperationCanceledException e)
                {
                    _log.Fatal(e, "The Service Operation was canceled!");
                }
                catch (ConnectionException e)
                {
                    _log.Fatal(e, "Connection Exception!");
                }
            }
            catch (Exception e)
            {
                _log.Fatal(e, "An unhandled exception occurred while trying to consume services.");
            }
            finally
            {
                // Proxy stays null whenever the run returns before the proxy is created (no task
                // list root, empty temp file, missing XML entry, refused license) or throws before
                // it, so IsRunning is reset here. Once a proxy exists, IsRunning is cleared only by
                // ExecutionFinished with CompleteRun set, which the Creo path branch raises by hand
                // since it returns after creating the proxy.
                if (Proxy == null)
                    IsRunning = false;
            }
        }

        /// <summary>
        /// CURRENT always passes. The batch modes count the licensed tasks in the list and compare
        /// that requirement with the license mode, logging a summary table on a mismatch. An
        /// unlisted mode throws ArgumentOutOfRangeException, which ExecuteRun's outer catch logs.
        /// </summary>
        private bool CheckLicense(MPZTaskListRootVM taskList, IGTLicenseManager license, RunMode mode)
        {
            switch (mode)
            {
                case RunMode.CURRENT:
                    return true;
                case RunMode.BATCH_SINGLE_CREO_SESSION:
                case RunMode.BATCH_CURRENT_RUNNING_CREO_SESSION:
                case RunMode.BATCH_INDIVIDUAL_CREO_SESSION:
                    LicenseCheckCounter requirement = new LicenseCheckCounter();
                    taskList.CountLicensedTasks(requirement);
                    bool licenseMatches = requirement.LicenseMatches(license.LicenseMode);
                    if (!licenseMatches)
                    {
                        _log.Error(requirement.BuildSummaryTable());
                    }
                    return licenseMatches;
            }
            throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }

        /// <summary>
        /// Writes the project through the given exporter with an XML serializer factory and returns
        /// the file path; ExecuteRun treats a null or empty path as a failed export.
        /// </summary>
        protected virtual string ExportTempMPXFile(IMPXExporter<XmlWriter> exporter)
        {
            return exporter.ExportMPXToTempFolder(
                new DataIOWriter<XmlWriter>(new XmlSerializerFactory()));
        }

        /// <summary>
        /// Opens the archive read-only and stops at the first entry whose full name ends in ".xml"
        /// and whose name equals fileName. Folders inside the archive are ignored, so a match in
        /// any folder counts. A missing or unreadable archive throws out to ExecuteRun's handlers.
        /// </summary>
        private bool DoesExistRunXmlFile(string tempMpzFile, string fileName)
        {
            bool exists = false;
            using (ZipArchive archive = ZipFile.OpenRead(tempMpzFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.FullName.EndsWith(".xml") && entry.Name == fileName)
                    {
                        exists = true;
                        break;
                    }
                }

                return exists;
            }
        }

        /// <summary>
        /// Checks run in order: a running job or a null node disables Run, and immediate data
        /// always enables it. In CURRENT mode any task list root qualifies. In batch mode a batch
        /// node must be selected and the root's history must hold at least one file with LoadState
        /// Finished. For example, two listed files still loading keep Run disabled.
        /// </summary>
        internal bool CanExecuteRun(object? selectedNode)
        {
            if (IsRunning)
            {
                return false;
            }
            
            if (selectedNode == null)
            {
                return false;
            }

            if (selectedNode is RunImmediateData)
            {
                return true;
            }

            if (SelectedRunMode == RunMode.CURRENT && selectedNode is MPZTaskListRootVM)
            {
                return true;
            }

            if (SelectedRunMode != RunMode.CURRENT && CurrentSelectedBatchNode != null 
                                                   && selectedNode is MPZTaskListRootVM taskListRoot
                                                   && taskListRoot.FileHistory?.Files is {Count: >= 1} &&
                                                   taskListRoot.FileHistory.LoadState == LoadingStatus.Finished)
            {
                return true;
            }

            return false;
        }

        private RelayCommand? _stopCommand;
        /// <summary>
        /// Enabled only while IsRunning is set. ExecuteStop cancels the attached proxy, if any, and
        /// logs a failed cancel instead of throwing.
        /// </summary>
        public IRelayCommand StopCommand
        {
            get
            {
                return _stopCommand ??= new RelayCommand(ExecuteStop, CanExecuteStop);
            }
        }

        /// <summary>
        /// Raised only through OnExecutionFinished by the attached proxy. In the Creo path failure
        /// branch, ExecuteRun calls the proxy's OnExecutionFinished directly.
        /// </summary>
        public event EventHandler<ExecutionResult>? ExecutionFinished;
        private string _creoWorkingDir = "";
        /// <summary>
        /// Passed to Proxy.Run in CURRENT mode only; empty by default.
        /// </summary>
        public string CreoWorkingDir {
            get => _creoWorkingDir;
            set => SetProperty(ref _creoWorkingDir, value);
        }
        private string _creoModelFile = "";
        public string CreoModelFile
        {
            get => _creoModelFile;
            set => SetProperty(ref _creoModelFile, value);
        }
        private IRelayCommand<FileHistory>? _exportFailedModels;
        /// <summary>
        /// The command's parameter may be null, in which case the export falls back to the selected
        /// task list root's history.
        /// </summary>
        public IRelayCommand<FileHistory?> ExportFailedModelsCommand
        {
            get
            {
                return _exportFailedModels ??= new RelayCommand<FileHistory?>(
                    execute: history =>
                    {
                        ExecuteExportFailedModelsToFile(FailedModelsExportFileDialog, history);
                    }, 
                    canExecute: CanExecuteExportFailedModels);
            }
        }

        /// <summary>
        /// Re-checks CanExecute first, which makes the cast below valid. With a null history, the
        /// check passes only when the selected node is a task list root with failed files.
        /// </summary>
        private void ExecuteExportFailedModelsToFile(IMPDialog dialog, FileHistory? history)
        {
            if(!CanExecuteExportFailedModels(history))
                return;

            if (history == null)
                history = ((MPZTaskListRootVM) CurrentSelectedTreeNode!).FileHistory;
            
            string filterPipe = GTLangUtil.GetTranslation("ExportFailedModels_Title") ?? "";
            string csvFilter = $"{GTLangUtil.GetTranslation("ExportFailedModels_CSVFile_Title")} (*.csv)|*.csv";
            string txtFilter = $"{GTLangUtil.GetTranslation("ExportFailedModels_TXTFile_Title")} (*.txt)|*.txt";
            string allFilter = $"{GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll")} (*.*)|*.*";
            
            // Shows the save dialog with the translated title and three pipe-separated filter
            // pairs: CSV, TXT and all files. A blank result is treated as cancelled, and nothing
            // is written.
            string fileDialogResult = dialog.ShowDialog(filterPipe, $"{csvFilter}|{txtFilter}|{allFilter}");

            if (!String.IsNullOrWhiteSpace(fileDialogResult))
            {
                try
                {
                    // Selects entries whose status is Error. The file gets a header line and then
                    // one full file name per line, whatever extension was chosen. Any write error
                    // is logged and not rethrown, and the writer is disposed when the try block
                    // ends.
                    IEnumerable<MPZBatchFileListEntryVM> failedFiles = history.Files.Where(
                        f => f.Status == NodeStatus.Error
                    );

                    using StreamWriter outputFile = new StreamWriter(fileDialogResult);
                    outputFile.WriteLine("Failed Models");
                    foreach (MPZBatchFileListEntryVM failedFile in failedFiles)
                    {
                        outputFile.WriteLine(failedFile.FullFileName);
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e, "Could not write failed models to {file}!", fileDialogResult);
                }
            }
        }

        private RelayCommand? _restartServerCommand;
        /// <summary>
        /// Enabled only when no run is active; it restarts the server named "MPServer" through
        /// ServerManager.
        /// </summary>
        public RelayCommand RestartServerCommand =>
            _restartServerCommand ??= new RelayCommand(RestartServer, CanRestartServer);

        internal bool CanRestartServer()
        {
            return !IsRunning;
        }
        
        private void RestartServer()
        {
            ServerManager.RestartServer("MPServer");
        }

        /// <summary>
        /// Disabled while running. Otherwise, a passed history with failed files enables the
        /// export; a null or failure-free history falls back to the selected task list root. For
        /// example, a null parameter with the selected root reporting two failed files returns
        /// true.
        /// </summary>
        private bool CanExecuteExportFailedModels(FileHistory? history)
        {
            if (IsRunning)
                return false;
            
            return (history is {FailedFiles: > 0}) || CurrentSelectedTreeNode is MPZTaskListRootVM { FileHistory.FailedFiles: > 0 };
        }
        
        private void ExecuteStop()
        {
            try
            {
                Proxy?.Cancel();
            }
            catch (Exception e)
            {
                _log.Error(e, "An exception occurred while trying to stop task.");
            }
        }

        public bool CanExecuteStop()
        {
            return IsRunning;
        }
    }
}
