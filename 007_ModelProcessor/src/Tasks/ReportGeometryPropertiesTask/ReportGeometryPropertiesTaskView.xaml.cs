/*
 * Geometry report settings control: loads its XAML, rejects a null view model, then binds to it.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportGeometryPropertiesTask;

public partial class ReportGeometryPropertiesTaskView : UserControl
{
    public ReportGeometryPropertiesTaskView(ReportGeometryPropertiesTaskVM vm)
    {
        this.InitializeComponent();

        ArgumentNullException.ThrowIfNull(vm);
        this.DataContext = vm;
    }
}
