/*
 * Code-behind that attaches the config task's view model to its XAML view.
 */
using System.Windows.Controls;

using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.LoadConfigFromUservariablesTask;

/// <summary>
/// Interaction logic for LoadConfigFromUservariablesView.xaml
/// </summary>

public partial class LoadConfigFromUservariablesTaskView : UserControl
{
    public LoadConfigFromUservariablesTaskView(LoadConfigFromUservariablesTaskVM viewModel)
    {
        // Set before InitializeComponent so the XAML bindings find the view model as soon as they
        // load.
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
