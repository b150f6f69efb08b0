/*
 * Drives MPX/MPZ runs against a server through ClientController. Run executes one file as a single
 * item. RunInBatchMode walks a FileHistory and sends a head, a body and a foot per file; each is
 * built by CreateGenObject and then tagged with item type, chain position and object type. Both
 * methods replace the shared _tokenSource, which Cancel trips and which every StartConsumeServices
 * call and log-conclude post receives. Each controller's ExecutionFinished is forwarded through
 * OnExecutionFinished, and both run methods also raise one final result with CompleteRun set.
 */
using LogTree;
using ModelProcessor.Collector;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Notification;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.Logging;
using ModelProcessor.ViewModels;

using ModelProcessorControls.DataClasses;

using NLog;

using ReportUtil.Reports;

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Document = MPClient.Document;
using MPClient_NativeGenObject = MPClient.NativeGenObject;
using MPServices_LogRequest = MPServices.LogRequest;
using ObjectChain = MPClient.NativeGenObject.Types.ObjectChain;
using ObjectType = MPClient.NativeGenObject.Types.ObjectType;
using TaskItemTypes = MPClient.NativeGenObject.Types.TaskItemTypes;

namespace ModelProcessor.Client
{
    /// <summary>
    /// A Proxy class to use MPX commands.
    /// <para>See also: <seealso cref="ClientController"/> </para>
    /// </summary>
    internal class MPXProxy : ModelBase, IMPXProxy
    {
        /// <summary>
        /// NLog sink for progress and failures; messages visible in the UI go separately to each
        /// file's LogTree through LogError.
        /// </summary>
        private readonly ILogger _nlogLogger;
        /// <summary>
        /// Marshals log-tree updates onto the UI thread and is also handed to every
        /// StartConsumeServices call.
        /// </summary>
        private readonly IDispatcherWrapper _dispatcher;
        /// <summary>
        /// Passed unchanged to every ClientController this proxy creates.
        /// </summary>
        private readonly IPathManager _dataManager;
        /// <summary>
        /// Replaced at the start of each Run or RunInBatchMode, so Cancel only reaches the latest
        /// run; it is null until the first run, which makes Cancel throw.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        internal MPXProxy(ILogger nlogLogger, IDispatcherWrapper dispatcher, IPathManager dataManager)
        { 
            _nlogLogger  = nlogLogger;
            _dispatcher  = dispatcher; 
            _dataManager = dataManager; 
        }

        /// <summary>
        /// Required at construction; passed as the runtime info to every CreateGenObject call.
        /// </summary>
        public required CreoRuntimeInfo PathToCreo { get; init; }
        /// <summary>
        /// Required at construction. In Run it selects blocking execution with the
        /// BatchSingleSession type; it is also copied onto every ClientController.
        /// </summary>
        public required bool Headless { get; init; }


        /// <summary>
        /// Runs one MPX/MPZ file with a fresh controller and object, then chains continuations onto
        /// the service call. In concurrent mode it returns once the chain is scheduled; in headless
        /// mode it blocks until the chain ends and then shuts the server down.
        /// </summary>
        public void Run(
            string fullMpzFileName,
            string relativePathToRunXmlFile,
            string channelIpAddress,
            ILogTreeOwner executedFile,
            TaskResourcesVM resources,
            string creoWorkingDir,
            string creoModelFileName)
        {
            // the cancellation is only active during the run mode
            _tokenSource = new CancellationTokenSource();

            // A new controller and Client per run; nothing is reused from earlier runs.
            var client = new ClientController(
                executedFile,
                new Client(channelIpAddress, LogManager.GetLogger("Client")),
                LogManager.GetLogger("ClientController"),
                _dataManager,
                resources)
            {
                Headless = Headless
            };

            // Forwards per-item results from the controller to this proxy's listeners, keeping the
            // controller as sender.
            client.ExecutionFinished += OnExecutionFinished;

            // Model name and path are passed empty here; headless mode fills them in afterwards on
            // the object's Data.
            var (mdoc, genericObject) = client.CreateGenObject("", "", fullMpzFileName, relativePathToRunXmlFile, PathToCreo);
            if (Headless)
            {
                // Headless runs always send BatchSingleSession, whatever type CreateGenObject set.
                genericObject.NativeGenObject.NativeGenObjectType = MPClient_NativeGenObject.Types.ObjectType.BatchSingleSession;

                // Checked only in headless mode, after the controller is built but before any
                // service call, so an empty argument throws out of Run with nothing started.
                if (string.IsNullOrEmpty(creoWorkingDir))
                {
                    throw new InvalidOperationException("Creo Working Directory cannot be null or empty.");
                }

                if (string.IsNullOrEmpty(creoModelFileName))
                {
                    throw new InvalidFileNameException("Creo Model File can not be null or empty.");
                }

                genericObject.NativeGenObject.Data.ModelName = creoModelFileName;
                genericObject.NativeGenObject.Data.MdlPath = creoWorkingDir;

            }

            _nlogLogger.Debug($"Starting Client in {(Headless ? "headless" : "concurrent")} mode in Creo ({PathToCreo}) Working Dir {creoWorkingDir}, model file {creoModelFileName}. MPX File: {fullMpzFileName}, XML File: {relativePathToRunXmlFile}");

            // The first continuation fires ExecutionFinished whatever the outcome, so listeners
            // always get a complete-run result even after a fault or cancellation; each
            // continuation then rethrows a fault, so it reaches the task that Run waits on.
            Task myTask = client
                .StartConsumeServices(genericObject, mdoc, _tokenSource, _dispatcher, resources)
                .ContinueWith(t =>
                {
                    // The same fixed values (Universal, Hybrid, CompleteRun = true) that
                    // RunInBatchMode raises at its end.
                    OnExecutionFinished(
                        this,
                        new ExecutionResult()
                        {
                            ExecutedObjectType   = MPClient_NativeGenObject.Types.ObjectType.Universal,
                            ExecutedObjectPosition = MPClient_NativeGenObject.Types.ObjectChain.Hybrid,
                            CompleteRun = true
                        });
                    t.GetAwaiter().GetResult();
                }).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    // Reached only when no earlier stage rethrew, because GetResult above throws
                    // on a faulted or cancelled antecedent.
                    _nlogLogger.Debug("Server Execution finished successfully");
                })
                .ContinueWith(t =>
                {
                    // The log tree is concluded on the UI dispatcher whatever happened before, and
                    // this is queued before any fault is rethrown.
                    _dispatcher.BeginInvoking(() => executedFile.LogTree.Conclude(),
                        System.Windows.Threading.DispatcherPriority.DataBind,
                        _tokenSource.Token);
                    t.GetAwaiter().GetResult();
                });

            // Concurrent mode leaves the chain running and returns; the outcome is reported only
            // through ExecutionFinished and the log tree.
            if (!Headless)
            {
                return;
            }

            _nlogLogger.Debug("Waiting for Server Execution to finish...");
            try
            {
                // Blocks until the whole chain completes. If Cancel trips the token first, Wait
                // throws OperationCanceledException, which the AggregateException handler does not
                // catch; finally still runs.
                myTask.Wait(_tokenSource.Token);
                // Cancelling after a completed wait means a later Cancel call finds
                // IsCancellationRequested set and does nothing.
                _tokenSource.Cancel();
            }
            catch (AggregateException e)
            {
                // Every inner exception is logged as fatal and marked handled, so a faulted chain
                // does not leave Run as an exception.
                e.Handle(ex =>
                {
                    _nlogLogger.Fatal(ex, "An unhandled (aggregate) exception occurred in Run function!");
                    return true;
                });
            }
            finally
            {
                // Runs after success, after handled faults and when an exception escapes;
                // concurrent mode never reaches it.
                CommonSource.Managers.Server.ServerManager.ShutdownServer();
            }
        }

        public event EventHandler<ExecutionResult> ExecutionFinished;
        /// <summary>
        /// Both run methods and every subscribed controller raise through here, with the sender
        /// passed through unchanged.
        /// </summary>
        public void OnExecutionFinished(object sender, ExecutionResult result)
        {
            ExecutionFinished?.Invoke(sender, result);
        }

        /// <summary>
        /// Requests cancellation of the latest run's token at most once; repeated calls do nothing.
        /// Before any run has started it throws NullReferenceException.
        /// </summary>
        public void Cancel()
        {
            if (_tokenSource == null)
            {
                throw new NullReferenceException("Cancellation token is null.");
            }

            if (!_tokenSource.IsCancellationRequested)
            {
                _tokenSource.Cancel();
            }
        }

        /// <summary>
        /// Appends a message to a file's log tree on the UI thread, falling back to
        /// CancellationToken.None when no run has created a token yet.
        /// </summary>
        private void LogError(Log log, string message)
        {
            _dispatcher.BeginInvoking(() =>
            {
                log.LogLine($"[Error] <MPXProxy> {message}", LogTree.LogLevel.Warn);
            },
            System.Windows.Threading.DispatcherPriority.DataBind,
            _tokenSource?.Token ?? CancellationToken.None);
        }

        /// <summary>
        /// Run function is used to run MPX/MPZ process in batch mode. When head and foot is run, format object will
        /// be run on Creo session else request object will be run. 
        /// </summary>
        /// <param name="fullMpzFileName">MPX/MPZ File Name</param>
        /// <param name="relativePathToRunXmlFile">relativePathToRunXmlFile</param>
        /// <param name="channelIpAddress">ipAddress and port number of server</param>
        /// <param name="resources">Task resources for temporary identification</param>
        /// <param name="files">all files that will be used for batch mode</param>
        /// <param name="mode">Current running mode</param>
        /// <returns>task</returns>
        public async Task RunInBatchMode(
            string fullMpzFileName,
            string relativePathToRunXmlFile,
            string channelIpAddress,
            TaskResourcesVM resources,
            FileHistory files,
            RunMode mode)
        {
            // Kept outside the loop so the per-file catch can name the file it last started.
            string modelName = "";
            // One report collection given to every per-file controller of this run; it is merged
            // at the end through the last controller.
            var reportEntries = new ReportEntries();
            // Holds the most recently created controller; it stays null for an empty file list,
            // which skips the merge in finally.
            ClientController? client = null;
            // Fresh token per batch, shared by every head, body and foot call and by every
            // log-conclude post.
            _tokenSource = new CancellationTokenSource();

            try
            {
                // Before the loop, files that are not currently Running are reset to Indeterminate
                // with empty log trees; Running files keep their state and log.
                files.Files.Where(f => f.Status != NodeStatus.Running).ToList().ForEach(f =>
                {
                    f.Status = NodeStatus.Indeterminate;
                    f.LogTree.Clear();
                });

                // Starts at -1 because it is incremented at the top of each pass, giving 0 for the
                // first file.
                var currentFile = -1;
                foreach (var file in files.Files)
                {
                    currentFile++;

                    ObjectChain batchModePosition;
                    bool isHead;
                    bool isFoot;

                    // Position in the chain: a single file is Hybrid, the first of several is
                    // Start, the last is Tail, and the rest are Node. With two files there is a
                    // Start and a Tail and no Node.
                    if (files.Files.Count == 1)
                    {
                        batchModePosition = ObjectChain.Hybrid;
                    }
                    else if (currentFile == 0)
                    {
                        batchModePosition = ObjectChain.Start;
                    }
                    else if (currentFile == files.Files.Count - 1)
                    {
                        batchModePosition = ObjectChain.Tail;
                    }
                    else
                    {
                        batchModePosition = ObjectChain.Node;
                    }

                    // Foot rule: with three files in BATCH_SINGLE_CREO_SESSION mode only file 2
                    // gets a foot, while in BATCH_INDIVIDUAL_CREO_SESSION mode files 0, 1 and 2
                    // all do.
                    if (mode == RunMode.BATCH_INDIVIDUAL_CREO_SESSION || currentFile == files.Files.Count - 1)
                    {
                        isFoot = true;
                    }
                    else
                    {
                        isFoot = false;
                    }

                    // Head mirrors the foot rule at the other end: first file only, or every file
                    // in individual-session mode. A single file therefore gets both a head and a
                    // foot.
                    if (mode == RunMode.BATCH_INDIVIDUAL_CREO_SESSION ||
                        currentFile == 0)
                    {
                        isHead = true;
                    }
                    else
                    {
                        isHead = false;
                    }

                    // Set per file, so the log line and the item builders use this file's FilePath
                    // as the working directory.
                    string? runningCreoWorkingDir = null;
                    try
                    {
                        modelName = file.FileName;
                        runningCreoWorkingDir = file.FilePath;

                        // A new controller per file, marked as batch mode and given the shared
                        // report entries; the token source is shared across files.
                        client = new ClientController(
                            file,
                            new Client(channelIpAddress, LogManager.GetLogger("Client")),
                            LogManager.GetLogger("ClientController"),
                            _dataManager,
                            resources)
                        {
                            Headless = Headless,
                            BatchReportEntries = reportEntries,
                            IsBatchModeActive = true
                        };

                        client.ExecutionFinished += OnExecutionFinished;

                        // An empty file name only produces a warning; the run still goes ahead
                        // with it as the model name.
                        if (string.IsNullOrEmpty(modelName))
                        {
                            _nlogLogger.Warn("The given file name was empty");
                        }

                        _nlogLogger.Debug($"Starting Client in {(Headless ? "Headless" : "Concurrent")} " +
                                          $"mode in Creo ({PathToCreo}) Working Dir {runningCreoWorkingDir}, " +
                                          $"model file {modelName}. MPX File: {fullMpzFileName}," +
                                          $" XML File: {relativePathToRunXmlFile}");
                        if (isHead)
                        {
                            _nlogLogger.Info("Executing Head");

                            // Head item: tagged Head with chain position PreRun, not with the
                            // file's own chain position.
                            var (mdoc, generic) = CreateObjectForPrePostRun(
                                    fullMpzFileName,
                                    relativePathToRunXmlFile,
                                    mode,
                                    ObjectChain.PreRun,
                                    runningCreoWorkingDir,
                                    modelName,
                                    client);

                            await client
                                .StartConsumeServices(
                                    generic,
                                    mdoc,
                                    _tokenSource,
                                    _dispatcher, resources)
                                .ConfigureAwait(false);
                            _nlogLogger.Info("Finished Head");

                            // A failed head is logged to the file's tree but does not stop the
                            // body from running.
                            if (ShouldAbortOnStatus(client.Status))
                            {
                                LogError(file.LogTree, $"Could not run head: {client.Status}");
                            }
                        }

                        //Execute body.
                        _nlogLogger.Info("Executing Body for file {file}", file.FullFileName);

                        // Body item carries the file's chain position, for example Start for the
                        // first of three files.
                        var (bdoc, generic2) = CreateObjectForRequest(
                                    fullMpzFileName,
                                    relativePathToRunXmlFile,
                                    mode,
                                    batchModePosition,
                                    runningCreoWorkingDir,
                                    modelName,
                                    client);

                        await client
                            .StartConsumeServices(
                                generic2,
                                bdoc,
                                _tokenSource,
                                _dispatcher,
                                resources);

                        // Statuses OK and NO_MODEL_IS_AVAILABLE count as success here; the six
                        // others log an error for this file.
                        if (ShouldAbortOnStatus(client.Status))
                        {
                            _nlogLogger.Error("Canceled Body for file {file}", file.FullFileName);

                            LogError(file.LogTree, $"Could not run task list body: {client.Status}");

                            // If the service is gone it makes no sense to continue the run. Each runner would fail and
                            // nothing useful will be logged.
                            if (client.Status == ServiceStatus.SERVICE_IS_NOT_AVAILABLE)
                            {
                                // Leaves the file loop. This file's finally still concludes its
                                // log, and the outer finally still merges the reports and raises
                                // the final result.
                                break;
                            }

                        }
                        else
                        {
                            _nlogLogger.Info("Finished Body for file {file}", file.FullFileName);
                        }

                        // Checked between body and foot, so a Cancel during the body skips the
                        // foot and ends the batch through the OperationCanceledException handler.
                        _tokenSource.Token.ThrowIfCancellationRequested();

                        if (isFoot)
                        {
                            _nlogLogger.Info("Executing Foot");
                            // Foot item: tagged Foot with chain position PostRun.
                            var (foot, footGen) = CreateObjectForPrePostRun(
                                    fullMpzFileName,
                                    relativePathToRunXmlFile,
                                    mode,
                                    ObjectChain.PostRun,
                                    runningCreoWorkingDir,
                                    modelName,
                                    client);

                            await client
                                .StartConsumeServices(
                                    footGen,
                                    foot,
                                    _tokenSource,
                                    _dispatcher,
                                    resources);

                            // A failed foot is logged but, like a failed head, does not stop the
                            // loop.
                            if (ShouldAbortOnStatus(client.Status))
                            {
                                _nlogLogger.Error($"Could not run foot: {client.Status}");
                                LogError(file.LogTree, $"Could not run foot: {client.Status}");
                            }
                            else
                            {
                                _nlogLogger.Info("Finished Foot");
                            }
                        }

                        runningCreoWorkingDir = null;
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation, whether from the check above or from a service call, stops
                        // the whole batch, not just this file.
                        _nlogLogger.Error("The batch run was canceled!");
                        LogError(file.LogTree, "The batch run was canceled.");
                        break;
                    }
                    catch (Exception e)
                    {
                        // Any other failure is logged and the loop moves on to the next file.
                        _nlogLogger.Fatal(e,
                            $"An unhandled exception occurred! Failed to run batch for this file: {modelName}");
                        LogError(file.LogTree, $"An unhandled exception occurred: {e}");
                    }
                    finally
                    {
                        // Runs for every file reached, including one left by break, so its log
                        // tree is always concluded.
                        _dispatcher.BeginInvoking(() =>
                        {
                            file.LogTree.Conclude();
                        },
                        System.Windows.Threading.DispatcherPriority.DataBind,
                        _tokenSource.Token);
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the per-file handlers, such as one during the initial
                // reset.
                _nlogLogger.Fatal(e, "An unhandled exception occurred in batch mode");
            }
            finally
            {
                // Always emmit that the run has finished
                _nlogLogger.Info("Batch execution finished.");
                // The merge is asked of the last controller only; when no file was processed,
                // client is null and no merge happens.
                client?.MergeReportsForBatchRun();
                // Raised even after an outer exception, so listeners always see the batch end.
                OnExecutionFinished(
                    this,
                    new ExecutionResult()
                    {
                        ExecutedObjectType = ObjectType.Universal,
                        ExecutedObjectPosition = ObjectChain.Hybrid,
                        CompleteRun = true
                    });
            }
        }

        /// <summary>
        /// Builds a head or foot item for one file. Any chainPosition other than PreRun or PostRun
        /// throws before an object is created. PreRun maps to Head and PostRun to Foot, and the
        /// object type comes from the run mode.
        /// </summary>
        private (Document, IGenericObject) CreateObjectForPrePostRun(
            string fullMpzFileName,
            string relativePathToRunXmlFile,
            RunMode mode,
            ObjectChain chainPosition,
            string creoWorkingDir,
            string creoModelFileName,
            ClientController client)
        {
            if (chainPosition != ObjectChain.PostRun &&
                chainPosition != ObjectChain.PreRun)
            {
                throw new InvalidOperationException("Try to create invalid object");
            }

            // Here the model file name and working directory go in as mdlName and pathToModel,
            // unlike Run, which passes them empty.
            var (doc, genericObject) = client.CreateGenObject(
                creoModelFileName,
                creoWorkingDir,
                fullMpzFileName,
                relativePathToRunXmlFile,
                PathToCreo);

            if (chainPosition == ObjectChain.PreRun)
            {
                genericObject.NativeGenObject.ItemType = TaskItemTypes.Head;
            }

            if (chainPosition == ObjectChain.PostRun)
            {
                genericObject.NativeGenObject.ItemType = TaskItemTypes.Foot;
            }

            genericObject.NativeGenObject.ChainPosition = chainPosition;
            genericObject.NativeGenObject.NativeGenObjectType = GetNativeGenObjectType(mode);

            return (doc, genericObject);
        }

        /// <summary>
        /// Builds the body item at the given chain position.
        /// </summary>
        private (Document, IGenericObject) CreateObjectForRequest(
            string fullMpzFileName,
            string relativePathToRunXmlFile,
            RunMode mode,
            ObjectChain chainPosition,
            string creoWorkingDir,
            string creoModelFileName,
            ClientController client)
        {
            // Same construction as for head and foot; only the item type and the chain position
            // differ.
            var (doc, genericObject) = client.CreateGenObject(
                creoModelFileName,
                creoWorkingDir,
                fullMpzFileName,
                relativePathToRunXmlFile,
                PathToCreo);

            genericObject.NativeGenObject.ItemType = TaskItemTypes.Body;
            genericObject.NativeGenObject.ChainPosition = chainPosition;
            genericObject.NativeGenObject.NativeGenObjectType = GetNativeGenObjectType(mode);

            return (doc, genericObject);
        }

        /// <summary>
        /// Maps the run mode to the object type sent to the server; any unlisted RunMode value
        /// throws InvalidEnumArgumentException.
        /// </summary>
        private ObjectType GetNativeGenObjectType(RunMode rMode)
        {
            return rMode switch
            {
                RunMode.CURRENT => ObjectType.Universal,
                RunMode.BATCH_SINGLE_CREO_SESSION => ObjectType.BatchSingleSession,
                RunMode.BATCH_INDIVIDUAL_CREO_SESSION => ObjectType.BatchIndividualSession,
                RunMode.BATCH_CURRENT_RUNNING_CREO_SESSION => ObjectType.BatchCurrentRunningSession,
                _ => throw new InvalidEnumArgumentException<RunMode>(rMode)
            };
        }

        /// <summary>
        /// Decides which controller statuses count as failure: all except OK and
        /// NO_MODEL_IS_AVAILABLE, so a missing model produces no error entry.
        /// </summary>
        private bool ShouldAbortOnStatus(ServiceStatus status)
        {
            return status switch
            {
                ServiceStatus.GRPC_EXCEPTION or
                ServiceStatus.AGGREGATE_EXCEPTION or
                ServiceStatus.CANCELLATION_EXCEPTION or
                ServiceStatus.FAILED_TO_CONNECT_TO_PARAMETRIC or
                ServiceStatus.SERVICE_IS_NOT_AVAILABLE or
                ServiceStatus.GENERAL_EXCEPTION => true,
                _ => false,
            };
        }
    }
}
