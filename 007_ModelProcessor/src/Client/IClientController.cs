/*
 * Coordinates one run against the server. CreateGenObject builds the upload document and the
 * object that StartConsumeServices later sends. After the call, Status holds the outcome the
 * caller inspects. In batch runs each controller is given BatchReportEntries, and
 * MergeReportsForBatchRun is called once at the end.
 */
using ModelProcessor.Notification;
using ModelProcessor.Tasks;

using ReportUtil.Reports;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace ModelProcessor.Client
{
    public interface IClientController
    {
        Task StartConsumeServices(
            IGenericObject obj,
            MPClient.Document uploadMpxDocument,
            CancellationTokenSource ctServices,
            IDispatcherWrapper dispatcher,
            TaskResourcesVM resources);

        internal Task<bool> IsServerAvailable();

        internal (MPClient.Document, IGenericObject) CreateGenObject(
            string mdlName,
            string pathToModel,
            string fullFileName,
            string relativeRunXmlFilePath,
            CreoRuntimeInfo pathToCreoInstalledVersionDir);

        internal IClient Client();

        internal ServiceStatus Status { get; set; }

        internal bool IsBatchModeActive { get; }

        ReportEntries BatchReportEntries { get; set; }

        internal void MergeReportsForBatchRun();

        event EventHandler<ExecutionResult> ExecutionFinished;
    }
}
