/*
 * Settings view for a two-column label, with its view model set as DataContext before the markup
 * loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TwoColumnLabel;

public partial class UserInputDialogTwoColumnLabelView : UserControl
{
	public UserInputDialogTwoColumnLabelView(UserInputDialogTwoColumnLabelVM viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
