/*
 * Shows the STEP export settings control. It accepts any AbsExportTaskVM and throws
 * ArgumentNullException on null.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportStepTask;

public partial class ExportStepTaskView : UserControl
{
    public ExportStepTaskView(AbsExportTaskVM vm)
    {
        InitializeComponent();
        DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
    }
}
