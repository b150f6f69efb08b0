// Stand-in for Notifications.Wpf.Core's NotificationType (the library is not served by NuGet here):
// the severity the tree gives its notifications.
namespace Notifications.Wpf.Core;

public enum NotificationType {
	Information,
	Warning
}
