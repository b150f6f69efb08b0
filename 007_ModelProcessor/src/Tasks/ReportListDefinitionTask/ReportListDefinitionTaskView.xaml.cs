/*
 * Keeps the report file name's extension in step with the file format chosen in the list report
 * settings. On a format switch it strips the old format's extension and appends the new one. It
 * leaves the name alone if it did not end with the old extension.
 */
using ModelProcessor.CommonSource.AbsFileFormats;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportListDefinitionTask;

public partial class ReportListDefinitionActionView : System.Windows.Controls.UserControl
{
    public ReportListDefinitionActionView(ReportListDefinitionTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }

    private void OnFileFormatChanged(object sender, SelectionChangedEventArgs e)
    {
        // Nothing was deselected, so there is no previous extension to replace.
        if (e.RemovedItems.Count == 0)
        {
            return;
        }

        object? value = (e.AddedItems.Count > 0) ? e.AddedItems[0] : null;
        object? obj = (e.RemovedItems.Count > 0) ? e.RemovedItems[0] : null;
        if (value is AbsFileFormatVM absFileFormatVM && DataContext is ReportListDefinitionTaskVM reportListDefinitionTaskVM)
        {
            if (obj is AbsFileFormatVM absFileFormatVM2)
            {
                if (reportListDefinitionTaskVM.ReportFileName.ToLowerInvariant().EndsWith("." + absFileFormatVM2.Extension.ToLowerInvariant()))
                {
                    // Example: "parts.CSV" matches old extension "csv" case-insensitively and
                    // loses 1 + 3 characters, giving "parts".
                    reportListDefinitionTaskVM.ReportFileName = reportListDefinitionTaskVM.ReportFileName
                        .Substring(0, reportListDefinitionTaskVM.ReportFileName.Length - 1 - absFileFormatVM2.Extension.Length);
                }
                else
                {
                    return;
                }
            }

            // A blank name gets no extension, and a name already ending in the new extension is
            // not doubled.
            if (reportListDefinitionTaskVM.ReportFileName.Trim().Length > 0 && !reportListDefinitionTaskVM.ReportFileName.ToLowerInvariant().EndsWith("." + absFileFormatVM.Extension.ToLowerInvariant()))
            {
                reportListDefinitionTaskVM.ReportFileName += "." + absFileFormatVM.Extension.ToLowerInvariant();
            }
        }
    }
}
