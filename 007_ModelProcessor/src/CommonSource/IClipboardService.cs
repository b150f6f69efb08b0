/*
 * Clipboard access: copy, read and clear text, check for and list files, and add a path.
 */
using System.Collections.Specialized;

namespace ModelProcessor.CommonSource
{
    public interface IClipboardService
    {
        void CopyToClipboard(string text);

        void ClearClipboard();

        string GetTextFromClipboard();

        bool IsAnyFileAvailable();

        StringCollection GetFiles();

        void AddPathToClipboard(string path);
    }
}
