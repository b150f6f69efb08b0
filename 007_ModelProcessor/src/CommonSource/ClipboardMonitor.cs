/*
 * Raises OnClipboardContentChanged whenever the system clipboard changes. The constructor creates
 * a hidden message-only window, hooks its window procedure and registers it as a clipboard format
 * listener, so WM_CLIPBOARDUPDATE messages reach WndProc. Dispose undoes these steps in reverse
 * order.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// Listens for clipboard changes through a message-only window, from construction until
    /// Dispose.
    /// </summary>
    public class ClipboardMonitor : IClipboardMonitor
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        /// <summary>
        /// With this value as parent, the window is message-only: it is never shown but still
        /// receives messages.
        /// </summary>
        private static readonly IntPtr HWND_MESSAGE = new(-3);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

        private readonly HwndSource _source;

        public ClipboardMonitor()
        {
            _source = new HwndSource(new HwndSourceParameters("ClipboardMonitor") { ParentWindow = HWND_MESSAGE });
            _source.AddHook(WndProc);
            AddClipboardFormatListener(_source.Handle);
        }

        public event EventHandler? OnClipboardContentChanged;

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
            {
                OnClipboardContentChanged?.Invoke(this, EventArgs.Empty);
                // Marking the message handled keeps it from being passed on for default
                // processing.
                handled = true;
            }

            return IntPtr.Zero;
        }

        public void Dispose()
        {
            // Unregistering comes first, while the window handle is still valid, because disposing
            // the source destroys the window.
            RemoveClipboardFormatListener(_source.Handle);
            _source.RemoveHook(WndProc);
            _source.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
