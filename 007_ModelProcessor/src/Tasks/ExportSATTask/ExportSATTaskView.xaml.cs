/*
 * Shows the SAT export settings control, bound to the given view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportSATTask
{
    public partial class ExportSATTaskView : UserControl
    {
        public ExportSATTaskView( ExportSATTaskVM vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
