using System.Collections.Specialized;
using System.Windows;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// The system clipboard, through WPF's Clipboard class; call it on the UI thread.
    /// </summary>
    public class ClipboardService : IClipboardService
    {
        public void CopyToClipboard(string text)
        {
            Clipboard.SetText(text);
        }

        public void ClearClipboard()
        {
            Clipboard.Clear();
        }

        /// <summary>
        /// Empty when the clipboard holds no text.
        /// </summary>
        public string GetTextFromClipboard()
        {
            return Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
        }

        public bool IsAnyFileAvailable()
        {
            return Clipboard.ContainsFileDropList();
        }

        /// <summary>
        /// Empty when the clipboard holds no files.
        /// </summary>
        public StringCollection GetFiles()
        {
            return Clipboard.ContainsFileDropList() ? Clipboard.GetFileDropList() : new StringCollection();
        }

        public void AddPathToClipboard(string path)
        {
            Clipboard.SetFileDropList(new StringCollection { path });
        }
    }
}
