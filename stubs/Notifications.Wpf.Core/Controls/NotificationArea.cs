// Stand-in for Notifications.Wpf.Core's NotificationArea (the library is not served by NuGet here):
// an ItemsControl that shows each notification until it expires or is cancelled. The identifier
// and the click action are accepted but not used.
using System.Windows.Controls;

namespace Notifications.Wpf.Core.Controls;

public class NotificationArea : ItemsControl {
	public async Task ShowAsync(Guid identifier, object content, TimeSpan expirationTime, Action? onClick, Action? onClose, CancellationToken token) {
		Items.Add(content);
		try {
			await Task.Delay(expirationTime, token);
		}
		catch (OperationCanceledException) {
		}
		Items.Remove(content);
		onClose?.Invoke();
	}
}
