/*
 * Sets the given view model as DataContext, then loads the markup through InitializeComponent.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportSTLTask;

public partial class ExportSTLTaskView : UserControl
{
    public ExportSTLTaskView(ExportSTLTaskVM vm)
    {
        DataContext = vm;
        InitializeComponent();
    }
}
