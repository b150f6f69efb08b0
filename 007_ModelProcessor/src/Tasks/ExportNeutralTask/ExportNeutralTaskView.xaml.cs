/*
 * Shows the settings control for this export task, bound to the given view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportNeutralTask
{
    public partial class ExportNeutralTaskView : UserControl
    {
        public ExportNeutralTaskView(ExportNeutralTaskVM vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
