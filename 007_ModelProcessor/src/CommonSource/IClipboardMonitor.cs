/*
 * Disposable source of an event raised when clipboard content changes.
 */
using System;

namespace ModelProcessor.CommonSource
{
    public interface IClipboardMonitor : IDisposable
    {
        event EventHandler OnClipboardContentChanged;
    }
}
