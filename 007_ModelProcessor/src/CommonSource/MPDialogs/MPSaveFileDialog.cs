/*
 * Builds save-file dialogs, shows them, and returns the chosen path, or null when the user
 * cancels. ShowDialog(title, filter) uses CreateSaveFileDialog with the caller's title and filter.
 * The parameterless ShowDialog uses CreateSaveDialog, which takes a translated title and a fixed
 * text/all-files filter, and also echoes the result to the console. Both dialogs use the same
 * settings: append "txt" when no extension is typed, require an existing folder, and confirm
 * before overwriting.
 */
using Microsoft.Win32;

using ModelProcessorControls.Translator;

using System;

namespace ModelProcessor.CommonSource.MPDialogs;

class MPSaveFileDialog : IMPDialog
{
    public OpenFileDialog CreateOpenFileDialog(string title, string filter)
    {
        throw new NotImplementedException();
    }

    public SaveFileDialog CreateSaveFileDialog(string title, string filter)
    {
        // A null or empty title or filter throws ArgumentException before any dialog is created.
        ArgumentException.ThrowIfNullOrEmpty(title);
        ArgumentException.ThrowIfNullOrEmpty(filter);

        // CheckFileExists false allows a new file name. AddExtension with DefaultExt turns a typed
        // "report" into "report.txt". OverwritePrompt asks the user before an existing file is
        // replaced.
        return new SaveFileDialog
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            CreatePrompt = false,
            DefaultExt = "txt",
            DereferenceLinks = true,
            Filter = filter,
            OverwritePrompt = true,
            Title = title,
            RestoreDirectory = true
        };
    }

    public OpenFolderDialog CreateDirectoryChooserDialog()
    {
        throw new NotImplementedException();
    }

    public string? ShowDialog(string title, string filter)
    {
        ArgumentException.ThrowIfNullOrEmpty(title);
        ArgumentException.ThrowIfNullOrEmpty(filter);

        CommonDialog dlg = CreateSaveFileDialog(title, filter);
        // ShowDialog returns bool?, so comparing with true treats both false (cancel) and null as
        // no selection.
        if (dlg.ShowDialog() == true)
        {
            return ((SaveFileDialog)dlg).FileName;
        }

        return null;
    }

    public string? ShowFilePathChooserDialog(string title, string filter)
    {
        throw new NotImplementedException();
    }

    public string? ShowDialog(CommonDialog dialog)
    {
        throw new NotImplementedException();
    }

    public string? ShowDialog()
    {
        CommonDialog dlg = CreateSaveDialog();
        // A cancelled dialog yields null, as with the overload that takes a title and filter.
        string? result = null;
        if (dlg.ShowDialog() == true)
        {
            result = ((SaveFileDialog)dlg).FileName;
        }

        // On cancel, result is null, and Console.WriteLine writes just an empty line.
        Console.WriteLine(result);
        return result;
    }

    public SaveFileDialog CreateSaveDialog()
    {
        SaveFileDialog dlg = new()
        {
            AddExtension = true,
            CheckFileExists = false,
            CheckPathExists = true,
            CreatePrompt = false,
            DefaultExt = "txt",
            DereferenceLinks = true,
            Filter = $"{GTLangUtil.GetTranslation("ProjectScreen_SaveLogDialog_Format")}|*.txt|" +
                      $"{GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll")}|*.*",
            OverwritePrompt = true,
            Title = GTLangUtil.GetTranslation("RunScreen_Log_SaveLog") ?? "",
            RestoreDirectory = true
        };

        return dlg;
    }

    public OpenFileDialog CreateOpenFileDialog()
    {
        throw new NotImplementedException();
    }
}
