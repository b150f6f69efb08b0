/*
 * Settings view for a single-line text input, bound to the given view model before its markup
 * loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TextInput;

public partial class UserInputDialogTextInputView : UserControl
{
	public UserInputDialogTextInputView(UserInputDialogTextInputVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
