/*
 * Holds one notification's title, body and severity, and stamps its local creation time as hours
 * and minutes.
 */
using System;
using Notifications.Wpf.Core;

namespace ModelProcessor.Notification
{
    public class NotificationMessageDM
    {
        public required string Body { get; set; }
        public required string Title { get; set; }

        public NotificationType Severity { get; set; }
        public string Date { get; } = DateTime.Now.ToString("HH:mm");
    }
}
