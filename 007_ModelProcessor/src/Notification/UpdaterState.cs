/*
 * Five states of an update process, from UpdateAvailable = 0 to Canceled = 4.
 */
using System.Windows.Threading;
using Notifications.Wpf.Core;

namespace ModelProcessor.Notification
{
	public enum UpdaterState
	{
		UpdateAvailable,
		Downloading,
		ReadyToInstall,
		Failure,
		Canceled
	}
}
