/*
 * Implements IDispatcherWrapper by running each callback at once on the calling thread, ignoring
 * priority and cancellation tokens. Action overloads finish the callback before returning, so the
 * Task-returning ones hand back an already completed task. The Func<Task> overloads return the
 * callback's own task.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using ModelProcessor.Notification;

namespace ModelProcessor.CommonSource
{
    public class DispatcherWrapperFake : IDispatcherWrapper
    {
        public Task InvokeAsync(Action callback)
        {
            // An exception thrown by the callback propagates directly rather than as a faulted
            // task.
            callback();
            return Task.CompletedTask;
        }

        public Task InvokeAsync(Action callback, DispatcherPriority priority)
        {
            callback();
            return Task.CompletedTask;
        }

        public void Invoke(Action callback)
        {
            callback();
        }

        public void Invoke(Action callback, DispatcherPriority priority)
        {
            callback();
        }

        public void Invoke(Action callback, DispatcherPriority priority, System.Threading.CancellationToken token)
        {
            callback();
        }

        public void BeginInvoking(Action callback, DispatcherPriority priority, System.Threading.CancellationToken token)
        {
            // Runs synchronously despite the Begin name, so the callback has finished when this
            // returns.
            callback();
        }

        public void BeginInvoke(Action callback, DispatcherPriority priority)
        {
            callback();
        }

        public Task InvokeAsync(Func<Task> asyncCallback)
        {
            // A null async callback yields a completed task, whereas the Action overloads have no
            // null check.
            if (asyncCallback is null)
            {
                return Task.CompletedTask;
            }
            return asyncCallback();
        }

        public Task InvokeAsync(Func<Task> asyncCallback, DispatcherPriority priority)
        {
            if (asyncCallback is null)
            {
                return Task.CompletedTask;
            }
            return asyncCallback();
        }

    }
}
