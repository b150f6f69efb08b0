/*
 * Binds the report model data view to its view model before InitializeComponent runs.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportModelData
{
    public partial class ReportModelDataView : UserControl
    {
        public ReportModelDataView(ReportModelDataVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
