/*
 * Lets the user pick a file through open-file dialogs and either reads it or returns its path. The
 * parameterless ShowDialog reads the whole file with File.ReadAllText and records its path in
 * LogFileName. ShowDialog(title, filter) reads the file through ReadFile.
 * ShowFilePathChooserDialog reads nothing; it returns the path and stores its folder in the static
 * _lastSelectedFolder, so the next chooser on any instance opens there. All three return null on
 * cancel and rewrap failures as a plain Exception.
 */
using ModelProcessorControls.Translator;

using System.IO;
using System;
using System.Text;
using Microsoft.Win32;

namespace ModelProcessor.CommonSource.MPDialogs
{
    class MPZOpenFileDialog : IMPDialog
    {
        /// <summary>
        /// Path of the last file read by the parameterless ShowDialog; it stays "Log File" until
        /// such a read succeeds.
        /// </summary>
        internal string LogFileName { get; set; } = "Log File";

        public SaveFileDialog CreateSaveDialog()
        {
            throw new NotImplementedException();
        }

        public OpenFileDialog CreateOpenFileDialog()
        {
            // FilterIndex is 1-based, so 1 preselects the *.txt entry of the two-entry filter.
            var openFileDialog = new OpenFileDialog()
            {
                InitialDirectory = "c:\\",
                RestoreDirectory = true,
                Title = GTLangUtil.GetTranslation("Run_Screen_OpenLogFileDialog_Title") ?? "",
                Filter = $"{GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_Format")}|*.txt|" +
                         $"{GTLangUtil.GetTranslation("ProjectScreen_SaveFileDialog_FormatAll")}|*.*",
                DefaultExt = "txt",
                FilterIndex = 1
            };

            return openFileDialog;
        }



        public OpenFileDialog CreateOpenFileDialog(string title, string filter)
        {
            // A null or empty title or filter throws ArgumentException here. ShowDialog(title,
            // filter) and ShowFilePathChooserDialog get this check through this call.
            ArgumentException.ThrowIfNullOrEmpty(title);
            ArgumentException.ThrowIfNullOrEmpty(filter);

            var openFileDialog = new OpenFileDialog()
            {
                InitialDirectory = "c:\\",
                RestoreDirectory = true,
                Title = title,
                Filter = filter,
                FilterIndex = 1
            };

            return openFileDialog;
        }

        public SaveFileDialog CreateSaveFileDialog(string title, string filter)
        {
            throw new NotImplementedException();
        }

        public OpenFolderDialog CreateDirectoryChooserDialog()
        {
            throw new NotImplementedException();
        }


        public string? ShowDialog()
        {
            CommonDialog dlg = CreateOpenFileDialog();

            // As with the other overloads, cancel returns null.
            if (dlg.ShowDialog() == true)
            {
                var path = ((OpenFileDialog)dlg).FileName;
                try
                {
                    var content = File.ReadAllText(path);
                    // LogFileName is assigned only after the read succeeds, so a failed read keeps
                    // the previous value.
                    LogFileName = path;
                    return content;
                }
                catch (Exception exc)
                {
                    // The new Exception carries only the original message text; the original
                    // exception is not passed on as the inner exception.
                    throw new Exception("An exception occurred while trying to open file. " + exc.Message);
                }
            }
            else
            {
                return null;
            }
        }

        public string? ShowDialog(string title, string filter)
        {
            CommonDialog dlg = CreateOpenFileDialog(title, filter);

            if (dlg.ShowDialog() == true)
            {
                var path = ((OpenFileDialog)dlg).FileName;
                try
                {
                    // ReadFile writes read errors to the console and rethrows them, so a failure
                    // here surfaces as an exception.
                    var content = ReadFile(path);
                    return content;
                }
                catch (Exception exc)
                {
                    throw new Exception("An exception occurred while trying to open the file. " + exc.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Static, so the remembered folder is shared by every instance. It starts at c:\ and is
        /// updated only after a successful choice.
        /// </summary>
        private static string _lastSelectedFolder = "c:\\";

        public string? ShowFilePathChooserDialog(string title, string filter)
        {

            CommonDialog dlg = CreateOpenFileDialog(title, filter);
            ((OpenFileDialog)dlg).InitialDirectory = _lastSelectedFolder;

            if (dlg.ShowDialog() == true)
            {
                try
                {
                    var filePath = ((OpenFileDialog)dlg).FileName;
                    // For "C:\logs\run.txt", Path.GetDirectoryName gives "C:\logs", which becomes
                    // the next starting folder. An empty file name resets it to c:\.
                    _lastSelectedFolder = (string.IsNullOrEmpty(filePath)) ? "c:\\" : Path.GetDirectoryName(filePath);
                    return filePath;
                }
                catch (Exception exc)
                {
                    throw new Exception("An exception occurred while trying to open the file. " + exc.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the text line by line. AppendLine adds the platform newline after every line,
        /// so mixed line endings become uniform and a trailing newline is always present. On
        /// Windows, a file holding "a\nb" comes back as "a\r\nb\r\n".
        /// </summary>
        private string ReadFile(string filePath)
        {
            var builder = new StringBuilder();

            try
            {
                using (var reader = new StreamReader(filePath))
                {
                    string? line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        builder.AppendLine(line);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(e.Message);
                // throw; rethrows the same exception with its stack trace after logging, and
                // ShowDialog(title, filter) then wraps it.
                throw;
            }

            return builder.ToString();
        }
    }
}
