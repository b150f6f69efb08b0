/*
 * Binds the environment variable task's settings control to its view model before
 * InitializeComponent loads the XAML content.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetEnvironmentVariableTask;

/// <summary>
/// Interaction logic for SetEnvironmentVariableTaskView.
/// </summary>
public partial class SetEnvironmentVariableTaskView : UserControl
{
  public SetEnvironmentVariableTaskView(SetEnvironmentVariableTaskVM viewModel)
  {
    DataContext = viewModel;
    InitializeComponent();
  }
}
