using System.Windows.Controls;

namespace ModelProcessor.Tasks.StartPowerShellCommandTask;

/// <summary>
/// Interaction logic for StartPowerShellCommandTask.xaml
/// v12.1.1
/// </summary>
public partial class StartPowerShellCommandTaskView : UserControl
{
  /// <summary>
  /// Constructor.
  /// v12.1.1
  /// </summary>
  /// <param name="viewModel" />
  public StartPowerShellCommandTaskView (StartPowerShellCommandTaskVM viewModel)
  {
    // DataContext is set before InitializeComponent so bindings in the XAML resolve against the
    // view model as it loads.
    DataContext = viewModel;
    InitializeComponent ();
  }
}
