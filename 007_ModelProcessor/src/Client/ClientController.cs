/*
 * Drives one remote run of a generic object against a gRPC server and brings its results back to
 * the desktop client. StartConsumeServices follows a fixed sequence: it checks the channel, starts
 * a log stream that mirrors server output into the executed file's log tree, makes sure the MPX
 * document is on the server, runs the command, then downloads reported files and export files
 * through the report service. Report JSONs are either turned into report files right away or, in
 * batch mode, collected in BatchReportEntries until MergeReportsForBatchRun writes them. Each
 * service call logs its own failures and returns an empty or null result instead of throwing. The
 * Status property is written both by the run and by the log stream, and ExecutionFinished signals
 * the end of a run, with CompleteRun true only when the server was unavailable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.Messaging;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Exceptions;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Grpc.Core;
using MahApps.Metro.Controls.Dialogs;
using ModelProcessor.MPMessageBox;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.UI.Controls.Logging;
using MPClient;
using MPServer;
using MPServices;
using Newtonsoft.Json;
using NLog;
using Notifications.Wpf.Core;
using ReportUtil.DataModels;
using ReportUtil.Formats;
using ReportUtil.Reports;
using ModelProcessor.Messages.Default;
using ModelProcessor.Tasks;
using ModelProcessorControls.Translator;
using ReportDefinitionTask = ModelProcessor.Tasks.ReportDefinitionTask;

namespace ModelProcessor.Client
{

    /// <summary>
    /// Holds the per-run state (last command result, pre/post-run flags, Status) that
    /// StartConsumeServices fills and callers read afterwards through CmdResults and Status; a
    /// later run on the same instance overwrites it.
    /// </summary>
    public class ClientController : IClientController
    {
        private readonly ILogger _log;
        private readonly IPathManager _dataManager;
        private readonly IClient _client;
        /// <summary>
        /// Result of the latest execute command call, exposed through CmdResults; null until a run
        /// reaches the command step.
        /// </summary>
        private CommandResult? _exeCommandResult;
        private bool _isServiceAvailable;
        /// <summary>
        /// Cleared at the start of each run and then set from the object's chain position, and only
        /// for objects whose type is not Mock.
        /// </summary>
        private bool _isPreRun;
        private bool _isPostRun;
        /// <summary>
        /// Static counter shared by every instance in the process, incremented once per
        /// CreateUniqueLogFileName call so log file names differ across controllers.
        /// </summary>
        private static int index;
        /// <summary>
        /// Backing field for the init-only IsBatchModeActive; when true, a run keeps the channel
        /// open and collects report entries instead of writing them.
        /// </summary>
        private readonly bool _isBatchActive;

        /// <summary>
        /// When false, CreateReports still builds and fills each report format but never writes or
        /// opens the file.
        /// </summary>
        public bool ShouldSaveReportFiles { private get; init; } = true;
        /// <summary>
        /// Accumulates entries across runs in batch mode, since ReadFromJsons is called on this
        /// same object after each run, until MergeReportsForBatchRun writes them.
        /// </summary>
        public ReportEntries BatchReportEntries { get; set; } = new();


        /// <summary>
        /// Only the client is checked for null here; the logger, path manager, log tree owner and
        /// resources are stored as given and used later.
        /// </summary>
        public ClientController(ILogTreeOwner executedFile, IClient client, ILogger nlogLogger, IPathManager dataManager, TaskResourcesVM resources)
        {
            this._log = nlogLogger;
            this._dataManager = dataManager;
            _client = client ?? throw new ArgumentNullException(nameof(client), @"Parameter cannot be null.");
            ExecutedFile = executedFile;
            Resources = resources;

        }
        private ILogTreeOwner ExecutedFile { get; }
        private TaskResourcesVM Resources { get; }

        public ExecutionResults? CmdResults => _exeCommandResult?.Results;
        public event EventHandler<ExecutionResult>? ExecutionFinished;

        /// <summary>
        /// Raised on whatever thread reaches it, which after the ConfigureAwait(false) awaits in
        /// StartConsumeServices may be a thread-pool thread rather than the UI thread.
        /// </summary>
        private void OnExecutionFinished(ExecutionResult result)
        {
            ExecutionFinished?.Invoke(this, result);
        }

        /// <summary>
        /// Runs the full remote cycle for one object: availability check, log stream, upload check,
        /// command, then report and export download. ctServices is shared by all of these calls,
        /// and outside batch mode it is cancelled at the end of the run.
        /// </summary>
        public async Task StartConsumeServices(IGenericObject obj, Document uploadMpxDocument, CancellationTokenSource ctServices,
                                                IDispatcherWrapper dispatcher, TaskResourcesVM resources)
        {
            // Cleared first so flags from a previous run on this instance never carry over into
            // this one.
            _isPostRun = false;
            _isPreRun = false;
            this._log.Info($"Connecting to server at {this._client.Hostname}:{this._client.Port}");
            // Log tree writes are posted through the dispatcher wrapper at DataBind priority
            // instead of being made directly from this method's thread.
            dispatcher.BeginInvoking(() =>
                    {
                        ExecutedFile.LogTree.LogLine($"[{LogTree.LogLevel.Info}] <{nameof(ClientController)}> Connecting to server at {_client.Hostname}:{_client.Port}");
                    },
                DispatcherPriority.DataBind, ctServices.Token);

            // Starts as OK; the availability result or the log stream may overwrite it later in
            // the run.
            Status = ServiceStatus.OK;

            // ConfigureAwait(false) lets the rest of this method continue off the UI thread, which
            // is why every log tree write below goes through the dispatcher.
            bool available = await IsServerAvailable().ConfigureAwait(false);
            _isServiceAvailable = available;

            // An unavailable server concludes the log tree and raises ExecutionFinished with
            // CompleteRun true, without touching ctServices; IsServerAvailable has already shut
            // the channel down in this case.
            if (!_isServiceAvailable)
            {
                Status = ServiceStatus.SERVICE_IS_NOT_AVAILABLE;
                this._log.Debug($"The server at {this._client.Hostname}:{this._client.Port} is unavailable.");


                dispatcher.BeginInvoking(() =>
                    {
                        ExecutedFile.LogTree.LogLine($"[{LogTree.LogLevel.Error}] <{nameof(ClientController)}> The server at {_client.Hostname}:{_client.Port} is unavailable.");
                        ExecutedFile.LogTree.Conclude();
                    },
                DispatcherPriority.DataBind, ctServices.Token);
                OnExecutionFinished(new ExecutionResult()
                {
                    ExecutedObjectType = obj.NativeGenObject.NativeGenObjectType,
                    ExecutedObjectPosition = obj.NativeGenObject.ChainPosition,
                    CompleteRun = true
                });
                return;
            }

            Guid uniqueIdentifier = Guid.NewGuid();
            // Model objects open the server log with mode First; every other object type uses
            // Following.
            LogRequest.Types.Mode logMode = LogRequest.Types.Mode.First;
            if (obj.NativeGenObject.NativeGenObjectType != NativeGenObject.Types.ObjectType.Model)
            {
                logMode = LogRequest.Types.Mode.Following;
            }
            // Mock objects never mark the run as pre-run or post-run, whatever chain position they
            // carry.
            if (obj.NativeGenObject.NativeGenObjectType != NativeGenObject.Types.ObjectType.Mock)
            {
                if (obj.NativeGenObject.ChainPosition == NativeGenObject.Types.ObjectChain.PreRun)
                {
                    _isPreRun = true;
                }

                if (obj.NativeGenObject.ChainPosition == NativeGenObject.Types.ObjectChain.PostRun)
                {
                    _isPostRun = true;
                }
            }

            // Built once: its Log part is handed to the log stream, and the whole request, with
            // the same file name and session id, is sent as the command.
            ExecuteCommandRequest executeCmdReq = new()
            {

                Log = new LogRequest()
                {
                    FileName = CreateUniqueLogFileName(),
                    SessionId = uniqueIdentifier.ToString(),
                    LogMode = logMode,
                },
                Obj = obj.NativeGenObject
            };


            this._log.Trace("Starting Stream Service.");

            // Started without awaiting so server log lines stream into the log tree while the
            // upload and command run; the task is awaited only after the command returns.
            Task logStreamTask = ConsumeLogStreamService(executeCmdReq.Log, ctServices, dispatcher).ContinueWith((t) =>
            {
                this._log.Trace("Finished Stream Service.");
            });

            // The hash is printed as uppercase hex with the dashes of BitConverter removed, e.g.
            // bytes 0A 1B become 0A1B.
            _log.Debug("Checking if server already has {filename} with hash {mpxhash}", obj.NativeGenObject.Data.MpzDoc.DocName,
                  BitConverter.ToString(obj.NativeGenObject.Data.MpzDoc.Hash.ToByteArray()).Replace("-", string.Empty));
            // First sends the document embedded in the object; only when the server answers
            // MissingContent is the separately built upload document from CreateGenObject sent.
            UploadReply upload = await this.ConsumeUploadCommandAsync(obj.NativeGenObject.Data.MpzDoc, ctServices.Token);

            switch (upload.Status)
            {
                case UploadStatus.AlreadyExists:
                case UploadStatus.Ok:
                    this._log.Debug("The MPX file is already present on the server. Proceeding to execute MPX file...");
                    break;
                case UploadStatus.MissingContent:
                    this._log.Info("The MPX file {file} is missing on the server. Uploading file...", obj.NativeGenObject.Data.MpzDoc.DocName);
                    upload = await this.ConsumeUploadCommandAsync(uploadMpxDocument, ctServices.Token);
                    switch (upload.Status)
                    {
                        case UploadStatus.AlreadyExists:
						case UploadStatus.Ok:
                            this._log.Debug("Upload successful. Proceeding to execute MPX file...");
                            break;
                        case UploadStatus.MissingContent:
                            this._log.Fatal("Internal Error. The MPX File Stream is missing from the Upload packet!");
                            break;
                        case UploadStatus.UnzipError:
                            this._log.Error("Upload failed: {errormsg}", upload.HasMessage ? upload.Message : "<no message>");
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                // An UnzipError is only logged; the method still goes on to send the execute
                // command afterwards.
                case UploadStatus.UnzipError:
                    this._log.Error("Upload failed: {errormsg}", upload.HasMessage ? upload.Message : "<no message>");
                    break;
                default:
                    // Any status other than the four handled ones throws here, before the try
                    // block, so for that run neither the finally cleanup nor ExecutionFinished
                    // takes place.
                    throw new ArgumentOutOfRangeException();
            }

            this._log.Trace("Starting Command Service.");
            // The continuation only logs and passes the result through;
            // ConsumeExecuteCommandServiceAsync catches its own failures and returns an empty
            // result instead of faulting.
            Task<CommandResult> executeCmdTask = ConsumeExecuteCommandServiceAsync(executeCmdReq, ctServices.Token).ContinueWith((t) =>
            {
                this._log.Trace("Finished Command Service.");
                return t.Result;
            });
            try
            {

                // The command result is awaited first and the log stream second, and ctServices is
                // cancelled only in the finally block, so this method does not cut the stream
                // short while the command is running.
                CommandResult exeCommandResult = await executeCmdTask.ConfigureAwait(false);
                _exeCommandResult = exeCommandResult;
                await logStreamTask.ConfigureAwait(false);

                if (_exeCommandResult == null)
                {
                    _log.Error("Execute command service response failed.");
                    return;
                }

                StatusInfo? bodyResult = null;
                // Results are processed only when the reply holds at least one StatusInfo; an
                // empty reply skips logging, reports and exports.
                if (_exeCommandResult?.Results is { } innerResults)
                {
                    if (innerResults.Results is not null && innerResults.Results.Count > 0)
                    {
                        // Chosen before the loop; its ExportFilePath is used after report handling
                        // to fetch exported files.
                        bodyResult = GetBodyResult(innerResults.Results);

                        foreach (var r in innerResults.Results)
                        {
                            // MPExecutionResult is parsed case-insensitively as a LogTree.LogLevel
                            // name, e.g. "error" maps to Error; text that matches no level is
                            // logged at Info with the raw value appended in parentheses.
                            if (Enum.TryParse(r.MPExecutionResult, true, out LogTree.LogLevel level))
                            {
                                _log.Log(level, r.LogMsg);
                                dispatcher.BeginInvoking(() =>
                                {
                                    ExecutedFile.LogTree.LogLine($"[{level}] {r.LogMsg}");
                                }, DispatcherPriority.DataBind, ctServices.Token);
                            }
                            else
                            {
                                _log.Info(r.LogMsg + " (" + r.MPExecutionResult + ")");
                                dispatcher.BeginInvoking(() =>
                                {
                                    ExecutedFile.LogTree.LogLine($"[Info] {r.LogMsg} ({r.MPExecutionResult})");
                                }, DispatcherPriority.DataBind, ctServices.Token);
                            }
                        }
                        // Flattens the report paths of all results into one list; a result without
                        // paths adds nothing.
                        List<string> reports = innerResults.Results.SelectMany(res => res.ReportFilePaths).ToList() ?? new List<string>();
                        List<string> reportPaths = new List<string>();

                        // FetchReports fills reportPaths with local temp copies; files the server
                        // failed to deliver are left out, so its count can be lower than
                        // reports.Count.
                        if (reports.Count >= 1)
                        {
                            await FetchReports(ctServices, reports, reportPaths)
                                .ConfigureAwait(false);
                            _log.Info($"Received {reportPaths.Count} Report Files: " + string.Join("; ", reportPaths));
                            // In batch mode the entries are only collected here; the report files
                            // are written later by MergeReportsForBatchRun.
                            if (IsBatchModeActive)
                            {
                                _log.Debug($"Received report in batch mode - Appending and collecting reports from {reportPaths.Count} JSON files");
                                BatchReportEntries.ReadFromJsons(reportPaths);
                            }
                            else
                            {
                                ParseAndSaveReportFiles(reportPaths);
                            }
                        }
                        else
                        {
                            _log.Debug("Did not receive any report files.");
                        }
                    }
                }

                // Exports are fetched only when some result carried the success marker;
                // FetchExportFiles then ignores an empty export path.
                if (bodyResult is not null)
                {
                    string ct = bodyResult.ExportFilePath;
                    await FetchExportFiles(ctServices, ct).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException ex)
            {
                this._log.Debug(ex, "The operation has been canceled in one of the client threads.");
            }
            catch (Exception ex)
            {
                this._log.Error(ex, "An exception occurred during task list execution.");
            }
            finally
            {
                // Outside batch mode the run cancels ctServices, if not already cancelled, and
                // shuts the channel down; in batch mode both stay as they are for the next object.
                if (!IsBatchModeActive)
                {
                    if (!ctServices.Token.IsCancellationRequested)
                    {
                        await ctServices.CancelAsync().ConfigureAwait(false);
                    }
                    await _client.ShutdownCommunicationChannel().ConfigureAwait(false);
                }
                _log.Debug("Client finished execution");
                // CompleteRun is false on this path, in contrast to the unavailable-server path
                // above.
                OnExecutionFinished(new ExecutionResult()
                {
                    ExecutedObjectType = obj.NativeGenObject.NativeGenObjectType,
                    ExecutedObjectPosition = obj.NativeGenObject.ChainPosition,
                    CompleteRun = false,
                });
            }
        }

        /// <summary>
        /// Combines the shared counter with a second-resolution local timestamp, e.g. the third
        /// call gives mp_async_client_log_3_&lt;yyyy-MM-dd_HH-mm-ss&gt;.txt; the counter keeps
        /// names distinct when two runs start within the same second.
        /// </summary>
        private string CreateUniqueLogFileName()
        {
            string timestamp = $"{DateTime.Now:yyyy-MM-dd_HH-mm-ss}";
            index++;
            return "mp_async_client_log_" + index + "_" + timestamp + ".txt";
        }

        /// <summary>
        /// Two-step export: the file at exportPath is a JSON list of records, downloaded into the
        /// temp folder under its own file name, parsed by LoadJson, and each record is then fetched
        /// by the container overload. A null or empty path does nothing.
        /// </summary>
        private async Task FetchExportFiles(CancellationTokenSource ctServices, string exportPath)
        {
            if (!string.IsNullOrEmpty(exportPath))
            {
                MPReportRequest req = new()
                {
                    Id = 1,
                    FullFileName = exportPath,
                };
                ReportRequest request = new()
                {
                    ReportRequest_ = req
                };
                string tempPath = _dataManager.TempPath;
                string savePath = Path.Combine(tempPath, Path.GetFileName(exportPath));
                // Yields raw bytes or null; null means the service failed or was cancelled, which
                // AsyncConsumeExportRequestService has already logged.
                var task = await this.AsyncConsumeExportRequestService(request, ctServices.Token).ConfigureAwait(false);
                if (task == null)
                {
                    _log.Warn("Could not read export json file from server: {exportPath}", exportPath);
                }
                else
                {
                    // Only a successful save is parsed; a failed write leaves no JSON file to
                    // read.
                    if (await SaveFileAsync(task, savePath, ctServices.Token).ConfigureAwait(false))
                    {
                        // LoadJson logs read or parse failures instead of throwing and returns a
                        // container whose Records were not filled from JSON, which the check below
                        // then skips.
                        FileRecordsContainer container = LoadJson(savePath);
                        if (container.Records != null)
                        {
                            await FetchExportFiles(container, ctServices).ConfigureAwait(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requests each server report path in turn, one at a time, and appends the path of each
        /// local temp copy to the caller's reportPaths list in place.
        /// </summary>
        private async Task FetchReports(CancellationTokenSource ctServices, List<string> reports, List<string> reportPaths)
        {
            foreach (string fullFileName in reports)
            {
                // Every request built here uses Id 1; only FullFileName differs between them.
                MPReportRequest mpReport = new()
                {
                    Id = 1,
                    FullFileName = fullFileName,
                };
                ReportRequest request = new()
                {
                    ReportRequest_ = mpReport
                };
                _log.Debug("Awaiting Report Request for file {file}", fullFileName);
                string? report = await this.AsyncConsumeReportRequestService(request, ctServices.Token).ConfigureAwait(false);

                if (report == null)
                {
                    _log.Warn("Could not read file from server: {file}", fullFileName);
                }
                else
                {
                    reportPaths.Add(report);
                }

            }
        }

        /// <summary>
        /// Returns the first non-null result whose message contains the success marker as a
        /// case-sensitive substring, or null when none does.
        /// </summary>
        private static StatusInfo? GetBodyResult(RepeatedField<StatusInfo> results)
        {
            return results.Where(r => r is not null)
                          .Where(r => r.LogMsg.Contains("Body executed successfully"))
                          .FirstOrDefault();
        }

        /// <summary>
        /// Downloads every exported file listed in the container. Each record runs inside its own
        /// try, so a failing record is logged and the loop continues with the next one.
        /// </summary>
        private async Task FetchExportFiles(FileRecordsContainer container, CancellationTokenSource ctServices)
        {
            ArgumentNullException.ThrowIfNull(container, nameof(container));
            ArgumentNullException.ThrowIfNull(ctServices, nameof(ctServices));
            if (container.Records != null)
            {
                _log.Info("Downloading {num} exported files from server...", container.Records.Count);
                foreach (FileRecordBase record in container.Records)
                {
                    string fileName = record.ExportFileName;
                    // ExportFileName is the server path to request; UserDefineFileName is the
                    // local destination, used as given.
                    string savePath = record.UserDefineFileName;
                    try
                    {
                        MPReportRequest req = new()
                        {
                            Id = 1,
                            FullFileName = fileName,
                        };
                        ReportRequest request = new()
                        {
                            ReportRequest_ = req
                        };
                        ByteString? content = await this.AsyncConsumeExportRequestService(request, ctServices.Token).ConfigureAwait(false);
                        if (content == null)
                        {
                            _log.Warn("Could not read file from server: {fileName}", fileName);
                            continue;
                        }

                        // IsOverwriteActive is a string parsed as an integer; a non-numeric value
                        // throws and is logged by the catch below. 1 always writes, 0 writes to
                        // the given or a numbered new name, and any other number saves nothing.
                        int overwriteMode = int.Parse(record.IsOverwriteActive);
                        // && binds tighter than ||, so this reads as 1, or 0 with the target not
                        // yet present.
                        if (overwriteMode == 1 || overwriteMode == 0 && !File.Exists(savePath))
                        {
                            await SaveFileAsync(content, savePath, ctServices.Token).ConfigureAwait(false);
                            // Success is checked on disk because the return value of SaveFileAsync
                            // is not used here.
                            if (Path.Exists(savePath))
                            {
                                _log.Info("File saved successfully: {savePath}", savePath);
                                continue;
                            }
                            _log.Warn("Failed to create file: {savePath}", savePath);
                            continue;
                        }

                        // Target exists and overwrite is off: the first free numbered name is
                        // chosen, e.g. if out/data.csv is taken it tries out/data2.csv, then
                        // out/data3.csv, and so on.
                        if (overwriteMode == 0 && File.Exists(savePath))
                        {
                            int counter = 2;
                            string name = Path.GetFileNameWithoutExtension(savePath);
                            string extension = Path.GetExtension(savePath);
                            // Taking the directory from FileInfo resolves a relative savePath
                            // against the current directory.
                            string directory = new FileInfo(savePath).Directory.FullName;
                            string newPath;
                            do
                            {
                                newPath = Path.Combine(directory, $"{name}{counter++}{extension}");
                            } while (File.Exists(newPath));
                            _log.Info("File already exists: {origFile}. Saving model as {file}.", savePath, newPath);
                            await SaveFileAsync(content, newPath, ctServices.Token).ConfigureAwait(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex, "Could not download file {filename}", fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Non-batch path: builds a fresh entry set from the downloaded JSONs and writes the
        /// reports immediately.
        /// </summary>
        private void ParseAndSaveReportFiles(List<string> reportPaths)
        {
            _log.Info($"Parsing {reportPaths.Count} Report Files...");
            ReportEntries entries = new();
            entries.ReadFromJsons(reportPaths);
            CreateReports(entries);
        }

        /// <summary>
        /// In headless runs no retry dialog is shown and no report is opened; sharing violations
        /// are then only logged.
        /// </summary>
        public required bool Headless { get; init; }

        /// <summary>
        /// Returns true only when the file was written. In interactive mode a sharing violation
        /// asks the user to retry or cancel, and each retry calls this method again, so repeated
        /// retries nest until the write succeeds or the user cancels.
        /// </summary>
        private bool WriteReport(AbsReportFormat reportWriter, string filename)
        {
            try
            {
                // Missing parent folders are created first; GetParent returns null for a root
                // path, hence the null-conditional call.
                DirectoryInfo dir = Directory.GetParent(filename);
                dir?.Create();

                reportWriter.SaveToFile(filename);

                this._log.Info("Successfully wrote report {file}", filename);
                return true;

            }
            catch (IOException ioex)
            {
                // The low 16 bits of HResult hold the Win32 error code, which the mask isolates
                // before the comparison.
                if ((ioex.HResult & 0x0000FFFF) == 32) //ERROR_SHARING_VIOLATION
                {
                    if (Headless)
                    {
                        this._log.Fatal(ioex, "Could not save report {report}! The file is already in use by another process!", filename);
                    }
                    else
                    {
                        this._log.Debug("Could not save report {report} - The file is already in use. Retry?", filename);

                        IMPMessageBox messageBox = new MPMessageBox.MPMessageBox
                        {
                            CurrentSetting = IMPMessageBox.MPMessageBoxDialogSettings.RetryCancel
                        };
                        // Blocks the current thread until the dialog on the application dispatcher
                        // returns: the first GetResult waits for the dispatcher operation, the
                        // second for the dialog task it produced. With no Application the whole
                        // chain yields null.
                        MessageDialogResult? response = Application.Current?.Dispatcher.InvokeAsync(async () =>
                        {
                            return await messageBox.ShowMessageAsync($"{GTLangUtil.GetTranslation("Run_Screen_Error_ReportFileInUse_Description")}: {filename}",
                                                                    GTLangUtil.GetTranslation("Run_Screen_Error_ReportFileInUse_Title"),
                                                                    MessageDialogStyle.AffirmativeAndNegative).ConfigureAwait(false);
                        }).Task.GetAwaiter().GetResult().GetAwaiter().GetResult();

                        // Any other answer, including null, leaves the report unwritten and ends
                        // at return false.
                        switch (response)
                        {
                            case MessageDialogResult.Negative:
                                this._log.Warn("Could not save report {report}" +
                                               " - The file is already in use. Report has been canceled by user. Discarded file content.", filename);
                                break;
                            case MessageDialogResult.Affirmative:
                                this._log.Debug("Retrying writing report {report}", filename);
                                return WriteReport(reportWriter, filename);
                        }
                    }
                }
                else
                {
                    // Other IO errors are logged as fatal with the HResult formatted as eight
                    // uppercase hex digits.
                    this._log.Fatal(ioex, "Could not save report {report}! Error 0x{@hresult}", filename, ioex.HResult.ToString("X8"));
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one report file per distinct file name in the entries. Each file runs in its own
        /// try, so a missing definition or write error is logged as fatal for that file only and
        /// the remaining files are still processed.
        /// </summary>
        private void CreateReports(ReportEntries entries)
        {
            foreach (string fileName in entries.AllFileNames)
            {
                try
                {
                    this._log.Info("Writing Report {report}", Path.GetFullPath(fileName));
                    LinkedList<ReportEntry> reportEntriesFor = entries.GetReportEntriesFor(fileName);
                    // The report definition comes from the first entry for this file; all of the
                    // file's entries are written with that single format.
                    string reportDefinition = reportEntriesFor.First.Value.ReportDefinition;
                    AbsReportDefinitionTaskVM reportDefTask = Resources.GetReportDefinitionByName(reportDefinition)
                                                              ?? throw new NotSupportedException("The report definition " + reportDefinition + " did not exist!");

                    AbsReportFormat reportFormat = reportDefTask.CreateReportFormat();
                    // Appending formats load the existing file first, so new entries are added to
                    // its previous content rather than replacing it.
                    if (reportFormat.Append && File.Exists(fileName))
                    {
                        this._log.Debug("Appending to existing report {report}", Path.GetFullPath(fileName));
                        reportFormat.LoadFromPreviousFile(fileName);
                    }

                    reportFormat.AppendReportEntries(reportEntriesFor);

                    // A server-targeted definition is detected only after the format was built and
                    // filled; such a file is skipped without being written.
                    if (reportDefTask.SaveReportTo == ReportDefinitionTask.SaveTo.Server)
                    {
                        this._log.Error("Internal error: The report definition " + reportDefinition + " should not report to the client!");
                        continue;
                    }

                    if (ShouldSaveReportFiles)
                    {
                        if (WriteReport(reportFormat, fileName))
                        {
                            // A report is opened only when it was written, the definition asks for
                            // opening, and the run is not headless.
                            if (!reportDefTask.OpenReportAfterExecute)
                            {
                                continue;
                            }

                            if (Headless)
                            {
                                this._log.Warn("Generated report cannot be opened in headless mode!");
                                continue;
                            }

                            OpenReport(reportDefTask, fileName);
                        }
                    }
                }
                catch (Exception e)
                {
                    this._log.Fatal(e, "Could not save report {report}!", fileName);
                }

            }
        }

        /// <summary>
        /// UseShellExecute makes the operating system open the file with its associated application
        /// instead of starting it as an executable; a failed launch is only logged.
        /// </summary>
        private void OpenReport(AbsReportDefinitionTaskVM reportDefinition, string filename)
        {
            this._log.Info("Launching ShellExecute {file}", filename);
            bool UseShellExecute = true;
            ProcessWindowStyle processWindowStyle = ProcessWindowStyle.Normal;

            try
            {
                using var fileLaunch = new Process();
                fileLaunch.StartInfo = new ProcessStartInfo
                {
                    FileName = filename,
                    UseShellExecute = UseShellExecute,
                    WindowStyle = processWindowStyle,
                };
                fileLaunch.Start();
            }
            catch (Exception e)
            {
                this._log.Error(e, "Could not launch {file}", filename);
            }
        }

        /// <summary>
        /// Writes all entries collected in batch mode through the same CreateReports path used by
        /// single runs, so the append, save and open rules are the same.
        /// </summary>
        public void MergeReportsForBatchRun()
        {
            _log.Info($"In this batch run, {BatchReportEntries.AllFileNames.Count} files were reported.");
            CreateReports(BatchReportEntries);
        }

        /// <summary>
        /// Reads the export listing as a JSON array of FileRecordBase. On any read or parse failure
        /// it logs a fatal entry and returns a new container without deserialized records, so no
        /// exception leaves this method.
        /// </summary>
        private FileRecordsContainer LoadJson(string path)
        {
            try
            {
                using StreamReader reader = new(path);
                string json = reader.ReadToEnd();
                FileRecordsContainer container = new ()
                {
                    Records = JsonConvert.DeserializeObject<List<FileRecordBase>>(json),
                };
                return container;
            }
            catch (JsonReaderException ex)
            {
                _log.Fatal(ex, "Failed to read export {path}!", path);
            }
            catch (JsonException ex)
            {
                _log.Fatal(ex, "Failed to read export {path}!", path);
            }
            catch (Exception ex)
            {
                _log.Fatal(ex, "Failed to read export {export}!", path);
            }

            return new FileRecordsContainer();
        }

        /// <summary>
        /// Prefixes the service name and replaces the raw gRPC status with the readable text from
        /// GrpcErrorInterpreter.
        /// </summary>
        private void LogException(RpcException e, string serviceName)
        {
            LogException(e, "A server communication error occurred in " + serviceName + ": " + GrpcErrorInterpreter(e.Status.ToString()));
        }

        /// <summary>
        /// Logs to the file logger and mirrors the message into the log tree; when no Application
        /// is running, only the file log is written.
        /// </summary>
        private void LogException(Exception e, string message)
        {
            _log.Error(e, message);
            Application.Current?.Dispatcher.BeginInvoke(() =>
            {
                ExecutedFile.LogTree.LogLine($"[{LogTree.LogLevel.Error}] <{nameof(ClientController)}> {message}");
            }, DispatcherPriority.DataBind);
        }

        /// <summary>
        /// Sends the execute command and waits for its single reply. Cancellation is checked before
        /// sending, and WaitAsync stops waiting when the token fires. Every caught failure is
        /// logged and turned into a CommandResult with empty ExecutionResults, so the caller's
        /// result handling finds nothing to do.
        /// </summary>
        protected async Task<CommandResult> ConsumeExecuteCommandServiceAsync(ExecuteCommandRequest executeCmdReq, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                AsyncUnaryCall<CommandResult>? replyTask = _client.ConsumeExecuteCommandService(executeCmdReq);

                if (replyTask == null)
                {
                    throw new MPClientNullReferenceReplyException("Execute command service response failed.");
                }
                return await replyTask.ResponseAsync.WaitAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (RpcException e)
            {
                this.LogException(e, "execute command service");
            }
            catch (AggregateException ax)
            {
                // Returning true from Handle marks every inner exception as handled, so the
                // AggregateException is not rethrown.
                ax.Handle(ex =>
                {
                    if (ex is RpcException rx)
                    {
                        this.LogException(rx, "execute command service");
                    }
                    else
                    {
                        this.LogException(ex, "An unhandled aggregate exception occurred!");
                    }
                    return true;
                });
            }
            catch (OperationCanceledException)
            {
                this._log.Warn("Command Service has been canceled");
                Application.Current?.Dispatcher.BeginInvoke(() =>
                {
                    ExecutedFile.LogTree.LogLine($"[{LogTree.LogLevel.Error}] <{nameof(ClientController)}> Execution has been canceled.");
                }, DispatcherPriority.DataBind);
            }
            catch (Exception e)
            {
                this.LogException(e, "An unhandled exception occurred in execute command service!");
            }

            return new CommandResult() { Results = new ExecutionResults() };
        }

        /// <summary>
        /// Same pattern for uploads. Failures return an UnzipError reply carrying a client message,
        /// which the caller's switch logs as a failed upload before it continues.
        /// </summary>
        protected async Task<UploadReply> ConsumeUploadCommandAsync(Document executeCmdReq, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                AsyncUnaryCall<UploadReply>? replyTask = _client.ConsumeUploadService(executeCmdReq);

                if (replyTask == null)
                {
                    throw new MPClientNullReferenceReplyException("Upload service response failed.");
                }
                return await replyTask.ResponseAsync.WaitAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (RpcException e)
            {
                this.LogException(e, "upload command service");
            }
            catch (AggregateException ax)
            {
                ax.Handle(ex =>
                {
                    if (ex is RpcException rx)
                    {
                        this.LogException(rx, "upload command service");
                    }
                    else
                    {
                        this.LogException(ex, "An aggregate exception occurred!");
                    }
                    return true;
                });
            }
            catch (OperationCanceledException)
            {
                this._log.Warn("Upload Service has been canceled");
                Application.Current?.Dispatcher.BeginInvoke(() =>
                {
                    ExecutedFile.LogTree.LogLine($"[{LogTree.LogLevel.Error}] <{nameof(ClientController)}> Upload has been canceled.");
                }, DispatcherPriority.DataBind);
            }
            catch (Exception e)
            {
                this.LogException(e, "An unhandled exception occurred in upload service!");
            }

            return new UploadReply()
            {
                Message = "An internal Client Error occurred during upload!",
                Status = UploadStatus.UnzipError,
            };
        }

        /// <summary>
        /// Downloads a report and writes it into the temp folder under only the file name part of
        /// the server path, e.g. a path ending in run1.json becomes &lt;temp&gt;/run1.json. Returns
        /// that local path, or null when the service reports Failed, no file appears after the
        /// write, or an exception is caught.
        /// </summary>
        protected async Task<string?> AsyncConsumeReportRequestService(ReportRequest request, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                var replyTask = _client.ConsumeReportService(request);
                if (replyTask == null)
                {
                    throw new ArgumentNullException(nameof(replyTask));
                }
                var reply = await replyTask.ResponseAsync.WaitAsync(cancellationToken).ConfigureAwait(false);
                if (reply.ReportReply_.StatusReport == MPReportReply.Types.ReportStatus.Failed)
                {
                    this._log.Error("Report Service failed to read report file with following path: {path}", request.ReportRequest_.FullFileName);
                    return null;
                }
                string fileName = new FileInfo(request.ReportRequest_.FullFileName).Name;
                ByteString replyContent = reply.ReportReply_.ReportContent;
                string tempPath = _dataManager.TempPath;
                string fullFileName = Path.Combine(tempPath, fileName);
                await File.WriteAllBytesAsync(fullFileName, replyContent.ToByteArray(), cancellationToken).ConfigureAwait(false);

                if (File.Exists(fullFileName))
                {
                    this._log.Info("Successfully created report file: {file}", fullFileName);
                    return fullFileName;
                }
                else
                {
                    this._log.Error("Failed to create report file: {file}", fullFileName);
                }
            }
            catch (AggregateException ax)
            {
                ax.Handle(ex =>
                {
                    if (ex is RpcException rx)
                    {
                        this.LogException(rx, "report service");
                    }
                    else
                    {
                        this.LogException(ex, "An unhandled aggregate exception occurred!");
                    }
                    return true;
                });
            }
            catch (OperationCanceledException)
            {
                this._log.Warn("Export has been canceled");
            }
            catch (RpcException e)
            {
                this.LogException(e, "report service");
            }
            catch (Exception e)
            {
                this.LogException(e, "An unhandled exception occurred when executing report service!");
            }
            return null;
        }

        /// <summary>
        /// Uses the same report service as report downloads but returns the raw content instead of
        /// writing it, leaving the destination to the caller. Null means failure or cancellation,
        /// already logged here.
        /// </summary>
        protected async Task<ByteString?> AsyncConsumeExportRequestService(ReportRequest request, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                var replyTask = _client.ConsumeReportService(request);
                ArgumentNullException.ThrowIfNull(replyTask, nameof(replyTask));

                var reply = await replyTask.ResponseAsync.WaitAsync(cancellationToken).ConfigureAwait(false);
                if (reply.ReportReply_.StatusReport == MPReportReply.Types.ReportStatus.Failed)
                {
                    this._log.Error("Report Service failed to read export file with following path: {path}", request.ReportRequest_.FullFileName);
                    return null;

                }
                return reply.ReportReply_.ReportContent;
            }
            catch (OperationCanceledException)
            {
                this._log.Warn("Export has been canceled");
            }
            catch (RpcException e)
            {
                this.LogException(e, "export service");
            }
            catch (AggregateException ax)
            {
                ax.Handle(ex =>
                {
                    if (ex is RpcException rx)
                    {
                        this.LogException(rx, "execute command service");
                    }
                    else
                    {
                        this.LogException(ex, "An unhandled aggregate exception occurred!");
                    }
                    return true;

                });
            }
            catch (Exception e)
            {
                this._log.Error(e, "Export Request failed.");
            }

            return null;
        }


        /// <summary>
        /// Writes the whole byte string in one call, replacing any existing file. Null arguments
        /// throw before the try; write errors are logged by message only and yield false.
        /// </summary>
        private async Task<bool> SaveFileAsync(ByteString? content, string savePath, CancellationToken token)
        {
            ArgumentNullException.ThrowIfNull(content, nameof(content));
            ArgumentNullException.ThrowIfNull(savePath, nameof(savePath));
            try
            {
                await File.WriteAllBytesAsync(savePath, content?.ToByteArray()!, token).ConfigureAwait(false);
                this._log.Info("File: " + savePath + " was created successfully.");
                return true;
            }
            catch (AggregateException ax)
            {
                foreach (var exception in ax.InnerExceptions)
                {
                    this._log.Error(exception.Message);
                }
            }
            catch (Exception e)
            {
                this._log.Error(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Reads the server log stream until it ends or cst is cancelled. A message may hold
        /// several lines; each non-empty line is posted to the log tree and checked for two server
        /// messages that set Status. Status is reset to OK here, and each exception path replaces
        /// it with a value for that failure kind.
        /// </summary>
        protected async Task ConsumeLogStreamService(LogRequest request, CancellationTokenSource cst, IDispatcherWrapper dispatcher)
        {
            this._log.Debug($"Starting Log Streaming service to file {request.FileName} in mode {request.LogMode}");

            AsyncServerStreamingCall<LogReply> response = _client.ConsumeLogStreamingService(request, cst.Token);
            this.Status = ServiceStatus.OK;
            try
            {
                while (await response.ResponseStream.MoveNext(cst.Token).ConfigureAwait(false))
                {
                    cst.Token.ThrowIfCancellationRequested();

                    string content = response.ResponseStream.Current.Content;
                    if (!string.IsNullOrEmpty(content))
                    {
                        // Splitting on '\n' with RemoveEmptyEntries drops blank lines, e.g.
                        // "a\n\nb\n" yields a and b; a trailing '\r' stays on its line.
                        List<string> lines = new(content.Split('\n', System.StringSplitOptions.RemoveEmptyEntries));

                        foreach (string line in lines)
                        {
                            dispatcher.BeginInvoking(() =>
                                    {
                                        ExecutedFile.LogTree.LogLine(line);
                                    },
                                DispatcherPriority.DataBind, cst.Token);

                            // Later matches overwrite earlier ones, so among the matching lines
                            // the last one received decides Status.
                            if (line.Contains("Failed to connect to Creo Parametric."))
                            {
                                Status = ServiceStatus.FAILED_TO_CONNECT_TO_PARAMETRIC;
                            }
                            if (line.Contains("There is no current model"))
                            {
                                Status = ServiceStatus.NO_MODEL_IS_AVAILABLE;
                            }

                        }
                    }
                }
                this._log.Trace("Streaming service is done.");
            }
            catch (AggregateException ax)
            {
                ax.Handle(ex =>
                {
                    if (ex is RpcException rx)
                    {
                        LogException(rx, "streaming service");
                    }
                    else
                    {
                        LogException(ex, "An unhandled aggregate exception occurred!");
                    }
                    return true;
                });
                Status = ServiceStatus.AGGREGATE_EXCEPTION;
            }
            catch (OperationCanceledException)
            {
                this._log.Debug("Streaming Service is canceled.");
                Status = ServiceStatus.CANCELLATION_EXCEPTION;
            }
            catch (RpcException e)
            {
                LogException(e, "streaming service");
                Status = ServiceStatus.GRPC_EXCEPTION;
            }
            catch (InvalidOperationException ie)
            {
                // This message means the channel was shut down before or during streaming; the
                // case is logged and the method returns.
                if (ie.Message.Contains("Shutdown has already been called"))
                {
                    this._log.Error(ie, "Attempted to use a shut down channel.");
                    Status = ServiceStatus.GENERAL_EXCEPTION;
                    return;
                }
                this._log.Debug(ie, "An unexpected InvalidOperationException occurred. ");
                this._log.Error(ie, "An exception occurred while consuming streaming service.");
                Status = ServiceStatus.GENERAL_EXCEPTION;
            }
            catch (Exception e)
            {
                this._log.Error(e, "Report Request failed.");
                Status = ServiceStatus.GENERAL_EXCEPTION;
            }
        }

        /// <summary>
        /// Turns the text of a gRPC status into a readable sentence by looking for a
        /// "grpc_status":N fragment for the standard codes 1 to 16, checked in ascending order.
        /// Text without such a fragment, or null, yields a generic message that carries the raw
        /// text.
        /// </summary>
        private string GrpcErrorInterpreter(string error)
        {
            if (error != null)
            {
                if (error.Contains("\"grpc_status\":1"))
                {
                    return "The operation was cancelled, typically by the caller.";
                }
                else if (error.Contains("\"grpc_status\":2"))
                {
                    return "Unknown error.";
                }
                else if (error.Contains("\"grpc_status\":3"))
                {
                    return "The client specified an invalid argument.";
                }
                else if (error.Contains("\"grpc_status\":4"))
                {
                    return "The deadline expired before the operation could complete";
                }
                else if (error.Contains("\"grpc_status\":5"))
                {
                    return "Some requested entity was not found";
                }
                else if (error.Contains("\"grpc_status\":6"))
                {
                    return "The entity that a client attempted to create already exists.";
                }
                else if (error.Contains("\"grpc_status\":7"))
                {
                    return "The caller does not have permission to execute the specified operation.";
                }
                else if (error.Contains("\"grpc_status\":8"))
                {
                    return "Some resource has been exhausted, perhaps a per-user quota, or perhaps the entire file system is out of space. ";
                }
                else if (error.Contains("\"grpc_status\":9"))
                {
                    return "The operation was rejected because the system is not in a state required for the operation's execution.";
                }
                else if (error.Contains("\"grpc_status\":10"))
                {
                    return "The operation was aborted, typically due to a concurrency issue such as a sequencer check failure or transaction abort.";
                }
                else if (error.Contains("\"grpc_status\":11"))
                {
                    return "The operation was attempted past the valid range.";
                }
                else if (error.Contains("\"grpc_status\":12"))
                {
                    return "The operation is not implemented or is not supported/enabled in this service. ";
                }
                else if (error.Contains("\"grpc_status\":13"))
                {
                    return "Internal errors.";
                }
                else if (error.Contains("\"grpc_status\":14"))
                {
                    return "The service is currently unavailable";
                }
                else if (error.Contains("\"grpc_status\":15"))
                {
                    return "Unrecoverable data loss or corruption.";
                }
                else if (error.Contains("\"grpc_status\":16"))
                {
                    return "The request does not have valid authentication credentials for the operation.";
                }
            }
            return $"Failed to execute command (Error: {error ?? "null"})";
        }

        /// <summary>
        /// Logs the interpreted text at error level, without an exception object.
        /// </summary>
        private void GrpcErrorInterpreterLogger(string error)
        {
            this._log.Error(GrpcErrorInterpreter(error));
        }

        /// <summary>
        /// Builds the object for a run from an MPX file and returns it together with a second
        /// document for upload. Both documents come from the same file but differ in the builder's
        /// last flag. The first is embedded in the object's data and used for the server existence
        /// check. The second is sent by StartConsumeServices only when the server reports the
        /// content missing.
        /// </summary>
        public (Document, IGenericObject) CreateGenObject(string mdlName,
            string pathToModel, string fullFileName, string relativeRunXmlFilePath,
            CreoRuntimeInfo pathToCreoInstalledVersionDir)
        {
            // Checked first, so a missing file fails with FileNotFoundException before any builder
            // work is done.
            if (!File.Exists(fullFileName))
            {
                throw new FileNotFoundException("Could not find MPX file.", fullFileName);
            }

            Dictionary<string, string> customArgs = new();

            GenObjectBuilder builder = new();
            Document mpxDocument = builder.BuildDocument(1, fullFileName, false);
            Document uploadMpxDocument = builder.BuildDocument(1, fullFileName, true);
            Data data = new Data() { ModelName = mdlName, MdlPath = pathToModel, MpzDoc = mpxDocument, MpzPath = fullFileName, MpzTask = "mpzPath", RelativePathToRunXmlFile = relativeRunXmlFilePath };
            // Both start modes set the install directory; only the command mode also sets the
            // start command, and any other mode leaves both unset.
            switch (pathToCreoInstalledVersionDir.StartMode)
            {
                case CreoStartMode.UseCreoInstallation:
                    data.PathToCreoInstalledVersionDir = pathToCreoInstalledVersionDir.PathToCreo;
                    break;
                case CreoStartMode.UseCreoStartCommand:
                    data.PathToCreoInstalledVersionDir = pathToCreoInstalledVersionDir.PathToCreo;
                    data.CreoStartCommand = pathToCreoInstalledVersionDir.StartCommand;
                    break;
            }

            // Built with an empty argument dictionary and object type Model, so
            // StartConsumeServices will open the server log with mode First for it.
            IGenericObject? obj = builder.Build(1, customArgs, false, NativeGenObject.Types.ObjectType.Model, mpxDocument, data);
            if (obj == null)
            {
                _log.Fatal("Failed to create generic object");
                throw new GenericObjectBuildException("Failed to create generic object");
            }
            return (uploadMpxDocument, obj);
        }


        public IClient Client()
        {
            return _client;
        }

        /// <summary>
        /// Written both by StartConsumeServices and by the log stream task, which may run on
        /// different threads; the value read afterwards is whichever write came last.
        /// </summary>
        public ServiceStatus Status { get; set; }

        public bool IsBatchModeActive
        {
            get
            {
                return _isBatchActive;
            }
            init => _isBatchActive = value;
        }
        
        /// <summary>
        /// Tries to connect within 20 seconds and then decides by the channel state, not by whether
        /// an exception occurred. Exceptions are only logged, and a timeout also sends a warning
        /// notification through the default messenger. A channel that is not Ready is shut down
        /// before false is returned.
        /// </summary>
        public async Task<bool> IsServerAvailable()
        {
            int serverTimeout = 20;
            try
            {
                this._log.Trace("Connecting to server...");
                // ConnectAsync takes an absolute UTC deadline, so the timeout is given as the
                // current time plus serverTimeout seconds.
                await _client.CommunicationChannel().ConnectAsync(DateTime.UtcNow.AddSeconds(serverTimeout)).ConfigureAwait(false);
            }
            catch (AggregateException ex)
            {
                this._log.Trace(ex, "Aggregate exception occurred while trying to connect to server.");
                if (ex.InnerException != null)
                {
                    this._log.Error(ex.InnerException, "Could not connect to server!");
                }
            }
            catch (TaskCanceledException)
            {
                this._log.Error($"Could not connect to server - the server did not respond in time. (Timeout {serverTimeout}s)");
                WeakReferenceMessenger.Default.Send(new SpawnNotificationMessage()
                {
                    Notification = new NotificationMessageVM(new NotificationMessageDM()
                    {
                        Title = GTLangUtil.GetTranslation("Notifications_ServerNotReachable_Title"),
                        Body = GTLangUtil.GetTranslation("Notifications_ServerNotReachable_Body", _client.Hostname, _client.Port),
                        Severity = NotificationType.Warning,
                    })
                });
            }
            catch (RpcException e)
            {
                this._log.Error(e, "Could not connect to server");
            }
            catch (ConnectionException ce)
            {
                this._log.Error(ce.Message);
            }
            catch (Exception e)
            {
                this._log.Fatal(e, "An unhandled exception occurred during server connection");
            }
            if (this._client.ChannelState() == ChannelState.Ready)
            {
                this._log.Trace("Server is available.");
                return true;
            }
            await this._client.ShutdownCommunicationChannel().ConfigureAwait(false);
            return false;
        }
    }
}
