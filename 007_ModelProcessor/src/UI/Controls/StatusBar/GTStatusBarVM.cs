using System.Collections.ObjectModel;
using ModelProcessor.CommonSource;
using ModelProcessor.Notification;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.UI.Controls.StatusBar
{
    /// <summary>
    /// What the status bar of every page shows: the build channel and version, and the
    /// notifications of the main window.
    /// </summary>
    public class GTStatusBarVM : ModelBase
    {
        public GTStatusBarVM(ObservableCollection<NotificationMessageVM> notifications)
        {
            Notifications = notifications;
        }

        /// <summary>
        /// The same collection the main view model fills.
        /// </summary>
        public ObservableCollection<NotificationMessageVM> Notifications { get; }

        public VersionChannel Channel { get; init; }

        /// <summary>
        /// Channel name and version, shown on nightly and beta builds.
        /// </summary>
        public string DeveloperVersion { get; init; } = "";
    }
}
