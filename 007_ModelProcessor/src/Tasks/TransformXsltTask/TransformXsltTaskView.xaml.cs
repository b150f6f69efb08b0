/*
 * A WPF control for the XSLT task; its DataContext is set to the view model before the XAML is
 * loaded.
 */
namespace ModelProcessor.Tasks.TransformXsltTask;

/// <summary>
/// Interaction logic for TransformXsltTaskView.xaml
/// </summary>
public partial class TransformXsltTaskView : System.Windows.Controls.UserControl
{
    public TransformXsltTaskView(TransformXsltTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
