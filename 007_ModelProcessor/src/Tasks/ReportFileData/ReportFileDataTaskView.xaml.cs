/*
 * WPF settings control whose bindings resolve against the passed file-data report view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportFileData;

public partial class ReportFileDataView : UserControl
{
    public ReportFileDataView(ReportFileDataVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
