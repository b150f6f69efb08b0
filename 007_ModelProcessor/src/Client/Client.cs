/*
 * Wraps one gRPC channel to a target address and exposes typed calls to its executor, logger,
 * reporter, log-streaming and upload services. The constructor opens the channel and builds a
 * service stub for each service on it, so all calls share one connection. Each Consume method
 * starts an asynchronous call and hands the call object back for the caller to await or read.
 * ShutdownCommunicationChannel closes that shared channel, after which the stubs built on it
 * cannot carry further calls.
 */
using Grpc.Core;

using ModelProcessor.CommonSource.Exceptions;

using MPClient;

using MPServices;

using Logger = MPServices.Logger;

using NLog;

namespace ModelProcessor.Client;

internal class Client : IClient
{
    internal Client(string target, ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(target);

        _logger = logger ?? throw new ArgumentNullException(nameof(logger));

        // ChannelCredentials.Insecure gives a plaintext connection, and a limit of -1 removes
        // gRPC's size caps on both sent and received messages.
        _channel = new Channel(target, ChannelCredentials.Insecure, [
            new ChannelOption("grpc.max_send_message_length", -1),
            new ChannelOption("grpc.max_receive_message_length", -1)]);

        _executorClient = new Executor.ExecutorClient(_channel);
        _loggerClient = new Logger.LoggerClient(_channel);
        _reporterClient = new Reporter.ReporterClient(_channel);
        _logStreamerClient = new LogStreamer.LogStreamerClient(_channel);
        _uploadClient = new MpxUploadService.MpxUploadServiceClient(_channel);

        // Splitting at most once keeps any further colons in the second part, so "host:50051"
        // gives port 50051, while "host", "host:x" and "a:b:c" all give port 0.
        var parts = target.Split(':', 2);
        Hostname = parts[0];
        if (parts.Length > 1 && uint.TryParse(parts[1], out var port))
            Port = port;
        else
            Port = 0u;
    }

    public virtual AsyncUnaryCall<UploadReply> ConsumeUploadService(Document document)
        => _uploadClient.UploadMpxServiceAsync(document);

    public virtual AsyncUnaryCall<CommandResult> ConsumeExecuteCommandService(ExecuteCommandRequest executeCmdReq)
        => _executorClient.ExecuteCommandAsync(executeCmdReq) ?? throw new ArgumentNullException("replyTask");

    public virtual AsyncUnaryCall<LogReply> ConsumeLogService(LogRequest logRequest)
    {
        // A fresh logger stub is built on the same channel before every send, replacing the one
        // the constructor made.
        _loggerClient = new Logger.LoggerClient(_channel);

        return _loggerClient.SendLogAsync(logRequest) ?? throw new
            MPClientNullReferenceReplyException("Command service response failed.");
    }

    public virtual AsyncUnaryCall<ReportReply> ConsumeReportService(ReportRequest reportRequest)
        => _reporterClient.SendReportRequestAsync(reportRequest) ?? throw new
            MPClientNullReferenceReplyException("Report service response failed.");

    public virtual AsyncServerStreamingCall<LogReply> ConsumeLogStreamingService(LogRequest logRequest, CancellationToken ct)
        => _logStreamerClient.SendLogStream(logRequest, cancellationToken: ct)
            ?? throw new NullReferenceException("Failed to received log streaming response.");

    public virtual async Task ShutdownCommunicationChannel()
    {
        try
        {
            // An already shut-down channel is not shut down again, and any failure is logged and
            // swallowed, so callers never see an exception from this method.
            if (_channel.State != global::Grpc.Core.ChannelState.Shutdown)
                await _channel.ShutdownAsync().ConfigureAwait(false);
            _logger.Debug("Communication channel has been shut down.");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Exception occurred while calling ShutdownAsync on Channel.");
        }
    }

    public ChannelState ChannelState() => _channel.State;

    /// <summary>
    /// Explicit interface implementation, so the raw channel is reachable only through an IClient
    /// reference.
    /// </summary>
    Channel IClient.CommunicationChannel() => _channel;

    public string Hostname { get; }
    public uint Port { get; }

    private readonly ILogger _logger;
    private readonly Channel _channel;
    private readonly Executor.ExecutorClient _executorClient;
    private Logger.LoggerClient _loggerClient;
    private readonly Reporter.ReporterClient _reporterClient;
    private readonly LogStreamer.LogStreamerClient _logStreamerClient;
    private readonly MpxUploadService.MpxUploadServiceClient _uploadClient;
}
