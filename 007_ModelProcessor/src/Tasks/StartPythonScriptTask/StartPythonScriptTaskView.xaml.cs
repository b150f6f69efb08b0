using System.Windows.Controls;

namespace ModelProcessor.Tasks.StartPythonScriptTask;

/// <summary>
/// Interaction logic for StartPythonScriptTask.xaml
/// v12.1.1.2
/// </summary>
public partial class StartPythonScriptTaskView : UserControl
{
  /// <summary>
  /// Constructor.
  /// v12.1.1.2
  /// </summary>
  /// <param name="viewModel" />
  public StartPythonScriptTaskView (StartPythonScriptTaskVM viewModel)
  {
    // DataContext is set before InitializeComponent so bindings resolve against the view model
    // while loading.
    DataContext = viewModel;
    InitializeComponent ();
  }
}
