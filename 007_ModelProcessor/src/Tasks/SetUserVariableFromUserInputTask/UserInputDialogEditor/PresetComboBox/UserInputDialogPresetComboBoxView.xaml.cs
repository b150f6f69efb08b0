/*
 * Preset combo box editor view; its DataContext is the view model before InitializeComponent runs.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.PresetComboBox;

public partial class UserInputDialogPresetComboBoxView : UserControl
{
public UserInputDialogPresetComboBoxView(UserInputDialogPresetComboBoxVM viewModel)
{
	DataContext = viewModel;
	InitializeComponent();
}
}
