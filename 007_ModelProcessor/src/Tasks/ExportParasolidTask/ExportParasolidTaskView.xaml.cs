/*
 * Shows the settings control for this export task, bound to the given view model.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportParasolidTask
{
    public partial class ExportParasolidTaskView : UserControl
    {
        public ExportParasolidTaskView(ExportParasolidTaskVM vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
