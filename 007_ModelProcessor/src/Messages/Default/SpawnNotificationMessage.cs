using ModelProcessor.Notification;

namespace ModelProcessor.Messages.Default;

/// <summary>
/// Asks the main window to show a notification and to add it to the notification list.
/// </summary>
public sealed class SpawnNotificationMessage
{
    public required NotificationMessageVM Notification { get; init; }
}
