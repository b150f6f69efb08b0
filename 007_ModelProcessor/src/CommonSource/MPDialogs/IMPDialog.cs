/*
 * Contract for the WPF file dialogs from Microsoft.Win32: factories for save, open and folder
 * chooser dialogs, with optional title and filter, and show methods that return the chosen path as
 * a nullable string.
 */
using Microsoft.Win32;

namespace ModelProcessor.CommonSource.MPDialogs
{
    public interface IMPDialog
    {
        SaveFileDialog CreateSaveDialog();
        OpenFileDialog CreateOpenFileDialog();
        OpenFileDialog CreateOpenFileDialog(string title, string filter);
        SaveFileDialog CreateSaveFileDialog(string title, string filter);
        OpenFolderDialog CreateDirectoryChooserDialog();
        public string? ShowDialog();
        public string? ShowDialog(string title, string filter);
        public string? ShowFilePathChooserDialog(string title, string filter);
    }
}
