/*
 * Wraps a gRPC channel to the server. Each consumer method starts an asynchronous call (command,
 * log, report, upload, log stream) and returns the call object. The other members expose the
 * channel, its state, host and port, and shut it down.
 */
using Grpc.Core;

using MPServices;

using System.Threading;
using System.Threading.Tasks;

namespace ModelProcessor.Client
{
    public interface IClient
    {
        internal AsyncUnaryCall<CommandResult> ConsumeExecuteCommandService(ExecuteCommandRequest executeCmdReq);

        internal AsyncUnaryCall<LogReply> ConsumeLogService(LogRequest logRequest);

        internal AsyncUnaryCall<ReportReply> ConsumeReportService(ReportRequest reportReq);

        internal AsyncUnaryCall<UploadReply> ConsumeUploadService(MPClient.Document document);

        internal AsyncServerStreamingCall<LogReply> ConsumeLogStreamingService(LogRequest logRequest, CancellationToken ct);

        Task ShutdownCommunicationChannel();

        internal ChannelState ChannelState();

        internal Channel CommunicationChannel();

        string Hostname { get; }

        uint Port { get; }
    }
}
