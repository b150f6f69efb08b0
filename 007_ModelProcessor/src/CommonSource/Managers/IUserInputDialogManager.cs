/*
 * A manager pairing user input dialog element data models and view models, with a factory that
 * builds the settings element for one element view model.
 */
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

namespace ModelProcessor.CommonSource.Managers;

public interface IUserInputDialogManager : IManager<
    AbsUserInputDialogElementDM, AbsUserInputDialogElementVM>
{
    FrameworkElement CreateSettingsUi(AbsUserInputDialogElementVM uidViewModel);
}
