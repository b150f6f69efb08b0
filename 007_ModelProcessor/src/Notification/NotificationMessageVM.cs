using ModelProcessorControls.DataClasses;
using Notifications.Wpf.Core;

namespace ModelProcessor.Notification
{
    /// <summary>
    /// A notification as the window shows it: as a toast and in the notifications list.
    /// </summary>
    public class NotificationMessageVM : ModelBase
    {
        private readonly NotificationMessageDM _dm;

        public NotificationMessageVM(NotificationMessageDM dm)
        {
            _dm = dm;
        }

        public string Title => _dm.Title;

        public string Body => _dm.Body;

        public NotificationType Severity => _dm.Severity;

        public string Date => _dm.Date;
    }
}
