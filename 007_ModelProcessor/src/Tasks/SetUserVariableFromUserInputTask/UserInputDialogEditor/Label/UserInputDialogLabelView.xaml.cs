/*
 * Label editor view whose DataContext is the view model before InitializeComponent runs.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.Label;

public partial class UserInputDialogLabelView : UserControl
{
public UserInputDialogLabelView(UserInputDialogLabelVM viewModel)
{
	DataContext = viewModel;
	InitializeComponent();
}
}
