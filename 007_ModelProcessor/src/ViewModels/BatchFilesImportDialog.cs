using System;
using System.Collections.ObjectModel;
using System.IO;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.CommonSource.MPDialogs;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.UI.Controls.DataGridPresets;
using NLog;

namespace ModelProcessor.ViewModels;

/// <summary>
/// Imports a single-column CSV into a batch file list, either replacing the list or appending to
/// it.
/// </summary>
public class BatchFilesImportDialog : IBatchDialog {
    /// <summary>
    /// Opens a File Dialog to select a CSV to import into a MPZBatchFileListVM
    /// </summary>
    public void ImportFilesDialog(
        ObservableCollection<MPZBatchFileListEntryVM> files) {
        Logger logger = LogManager.GetLogger("CSVImport");

        try {
            ImportTableDialog dlg = new() {
                FileFormat = new CSVImportFormatVM(_format),
                NumColumns = 1
            };

            dlg.ShowDialog();

            // Only continue if the user did not cancel the file import
            if (dlg is { Canceled: false, HasFile: true }) {
                // Parsing happens before the list is changed, so invalid data, which is caught
                // below, leaves the list untouched.
                var parsedColumn = dlg.FileFormat.ParseStrings(
                    new FileInfo(dlg.ImportFileName), dlg.Columns);

                switch (dlg.OverwriteMode) {
                    case ImportDialogOverwriteMode.Clean:
                        files.Clear();
                        break;
                    case ImportDialogOverwriteMode.Append:
                        // delete last empty row if it is empty, so we can append at its new last position one!
                        if (files.Count > 0 && string.IsNullOrEmpty(files[files.Count - 1].FullFileName)) {
                            files.RemoveAt(files.Count - 1);
                        }

                        break;
                    default:
                        // Only Clean and Append are handled. Any other mode throws, and this
                        // exception is not caught here.
                        throw new ArgumentOutOfRangeException();
                }

                foreach (var item in parsedColumn) {
                    files.Add(new MPZBatchFileListEntryVM(new MPZBatchFileListEntryDM(item)));
                }

                // always ensure that at least one empty file entry exists!
                if (files.Count > 0 && !string.IsNullOrEmpty(files[files.Count - 1].FullFileName)) {
                    files.Add(new MPZBatchFileListEntryVM(new MPZBatchFileListEntryDM(string.Empty)));
                }
            }
        } catch (InvalidDataException e) {
            logger.Error(e, "Invalid CSV File! {msg}", e.Message);
        }
    }

    private static readonly CSVImportFormatDM _format = new();
}
