/*
 * Wraps a WPF Dispatcher so callers can run actions on its thread in several ways: blocking,
 * queued, or awaitable. Every member forwards to the dispatcher only when it is non-null. With a
 * null dispatcher the void members do nothing and the Task members return an already completed
 * task.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace ModelProcessor.Notification
{
    /*=========================================================
     Class to update UI
     =========================================================*/
    internal class DispatcherWrapper : IDispatcherWrapper
    {
        // WPF Dispacher
        private Dispatcher dispatcher;

        /// <summary>
        /// Constructor
        /// </summary>
        public DispatcherWrapper(Dispatcher dispatcher)
        {
            // A null dispatcher is accepted here, and it silently turns every call into a no-op.
            this.dispatcher = dispatcher;
        }

        public async Task InvokeAsync(Action callback)
        {
            // ConfigureAwait(false) lets this method finish without returning to the caller's
            // captured context.
            await (dispatcher?.InvokeAsync(callback).Task ?? Task.CompletedTask).ConfigureAwait(false);
        }

        public async Task InvokeAsync(Action callback, DispatcherPriority priority)
        {
            await (dispatcher?.InvokeAsync(callback, priority).Task ?? Task.CompletedTask).ConfigureAwait(false);
        }

        public void Invoke(Action callback)
        {
            // Blocks the calling thread until the callback has run on the dispatcher thread.
            dispatcher?.Invoke(callback);
        }

        public void Invoke(Action callback, DispatcherPriority priority)
        {
            dispatcher?.Invoke(callback);
        }

        public void Invoke(Action callback, DispatcherPriority priority, System.Threading.CancellationToken token)
        {
            dispatcher?.Invoke(callback, priority, token);
        }
        public void BeginInvoking(Action callback, DispatcherPriority priority, System.Threading.CancellationToken token)
        {
            dispatcher?.BeginInvoke(callback, priority);

        }
        public void BeginInvoke(Action callback, DispatcherPriority priority)
        {
            // Queues the callback and returns at once, without waiting for it to run.
            dispatcher?.BeginInvoke(callback, priority);
        }

        public Task InvokeAsync(Func<Task> asyncCallback)
        {
            // The returned task completes when the callback's own task finishes, and carries its
            // exceptions.
            return dispatcher?.InvokeAsync(asyncCallback).Task.Unwrap() ?? Task.CompletedTask;
        }

        public Task InvokeAsync(Func<Task> asyncCallback, DispatcherPriority priority)
        {
            return dispatcher?.InvokeAsync(asyncCallback, priority).Task.Unwrap() ?? Task.CompletedTask;
        }
    }
}
