/*
 * Radio button editor view; DataContext is the view model before InitializeComponent runs.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.RadioButton;

public partial class UserInputDialogRadioButtonView : UserControl
{
public UserInputDialogRadioButtonView(UserInputDialogRadioButtonVM viewModel)
{
	DataContext = viewModel;
	InitializeComponent();
}
}
