/*
 * Sets the view model as DataContext, then loads the markup.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportTIFFTask;

public partial class ExportTIFFTaskView : UserControl
{
    public ExportTIFFTaskView(ExportTIFFTaskVM vm)
    {
        DataContext = vm;
        InitializeComponent();
    }
}
