namespace ModelProcessor.Messages.Default;

/// <summary>
/// Sent when the main window closes; the application shuts down the server and the updater on it.
/// </summary>
public sealed class GTShutdownMessage
{
}
