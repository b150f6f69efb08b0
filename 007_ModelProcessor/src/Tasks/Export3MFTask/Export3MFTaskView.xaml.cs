using System.Windows.Controls;

namespace ModelProcessor.Tasks.Export3MFTask;

/// <summary>
/// Interaction logic for Export3MFTaskView.xaml
/// </summary>
public partial class Export3MFTaskView : UserControl
{
    public Export3MFTaskView(Export3MFTaskVM vm)
    {
        // The DataContext is set before InitializeComponent, so bindings resolve against the view
        // model as soon as the XAML loads.
        DataContext = vm;

        InitializeComponent();
    }
}
