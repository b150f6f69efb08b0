/*
 * Combo box editor view whose DataContext is set to the view model before InitializeComponent
 * runs.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.ComboBox;

public partial class UserInputDialogComboBoxView : UserControl
{
public UserInputDialogComboBoxView(UserInputDialogComboBoxVM viewModel)
{
	DataContext = viewModel;
	InitializeComponent();
}
}
