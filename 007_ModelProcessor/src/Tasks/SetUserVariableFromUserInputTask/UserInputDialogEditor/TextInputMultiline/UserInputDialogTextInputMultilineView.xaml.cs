/*
 * Settings view for a multi-line text input; the view model becomes DataContext before
 * InitializeComponent builds the markup.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TextInputMultiline;

public partial class UserInputDialogTextInputMultilineView : UserControl
{
	public UserInputDialogTextInputMultilineView(UserInputDialogTextInputMultilineVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
