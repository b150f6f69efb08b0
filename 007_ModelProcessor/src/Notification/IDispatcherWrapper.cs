/*
 * Wraps dispatcher calls behind an interface: the InvokeAsync overloads take an Action or a
 * Func<Task> and return a Task the caller can await, while Invoke and the two begin methods return
 * void. Each overload decides whether a DispatcherPriority or a CancellationToken is passed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using MahApps.Metro.Controls.Dialogs;

namespace ModelProcessor.Notification
{
    public interface IDispatcherWrapper
    {
        Task InvokeAsync(Action callback);

        Task InvokeAsync(Action callback, DispatcherPriority priority);

        Task InvokeAsync(Func<Task> asyncCallback);

        Task InvokeAsync(Func<Task> asyncCallback, DispatcherPriority priority);

        void Invoke(Action callback);

        void Invoke(Action callback, DispatcherPriority priority);

        void Invoke(Action callback, DispatcherPriority priority, CancellationToken token);

        /// <summary>
        /// This is the only begin method that takes a CancellationToken; BeginInvoke below takes
        /// just the callback and the priority.
        /// </summary>
        void BeginInvoking(Action callback, DispatcherPriority priority, CancellationToken token);
	
        void BeginInvoke(Action callback, DispatcherPriority priority);
    }
}
