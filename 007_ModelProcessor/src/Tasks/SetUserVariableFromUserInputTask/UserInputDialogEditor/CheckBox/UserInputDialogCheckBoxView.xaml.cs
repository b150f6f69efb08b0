/*
 * Builds the check box element's editor control, setting its data context to the given view model
 * before InitializeComponent loads the markup.
 */
using System.Diagnostics.CodeAnalysis;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.CheckBox
{

    public partial class UserInputDialogCheckBoxView : System.Windows.Controls.UserControl
    {
        public UserInputDialogCheckBoxView(UserInputDialogCheckBoxVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
