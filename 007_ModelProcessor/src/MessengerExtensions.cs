using CommunityToolkit.Mvvm.Messaging;

namespace ModelProcessor;

public static class MessengerExtensions
{
	/// <summary>
	/// Adapts an async handler to the messenger's synchronous callback; nulls are rejected before
	/// anything is registered.
	/// </summary>
	public static void RegisterAsync<TMessage>(
		this IMessenger messenger,
		object recipient,
		Func<object, TMessage, Task> asyncHandler) where TMessage : class
	{
		ArgumentNullException.ThrowIfNull(messenger);
		ArgumentNullException.ThrowIfNull(recipient);
		ArgumentNullException.ThrowIfNull(asyncHandler);

		messenger.Register<TMessage>(recipient, (r, m) =>
		{
			// The returned task is not awaited; the handler runs fire and forget
			// while its internal awaits still work.
			asyncHandler(r, m);
		});
	}
}
