/*
 * Binds a view model to this control as its DataContext once the XAML components are loaded.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.Export2DPDFTask;

/// <summary>
/// Interaction logic for Export2DPDFTaskView.xaml
/// </summary>
public partial class Export2DPDFTaskView : UserControl
{
    public Export2DPDFTaskView(Export2DPDFTaskVM vm)
    {
        InitializeComponent();

        // A null view model throws here, after InitializeComponent has already run.
        DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
    }
}
