using System;
using System.Windows.Threading;

namespace GTDispatcher
{
    /// <summary>
    /// Remembers the dispatcher of the thread that starts the program, so code off that thread can
    /// hand work to it.
    /// </summary>
    public static class GTDispatcherHelper
    {
        /// <summary>
        /// Null until Initialize has run.
        /// </summary>
        public static Dispatcher? UiDispatcher { get; private set; }

        /// <summary>
        /// Must run on the UI thread (App.Main does this before the application is created).
        /// </summary>
        public static void Initialize()
        {
            UiDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Runs the action at once when called on the UI thread (or before Initialize), otherwise
        /// queues it on the UI dispatcher without waiting.
        /// </summary>
        public static void CheckBeginInvokeOnUI(Action action)
        {
            if (UiDispatcher is null || UiDispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                UiDispatcher.BeginInvoke(action);
            }
        }
    }
}
