/*
 * A manager pairing MPZ node data models and view models, plus a factory that builds the action
 * list settings element from one node view model.
 */
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Managers;

public interface ITaskMPZManager : IManager<AbsMPZNodeDM, AbsMPZNodeVM>
{
    FrameworkElement CreateActionListSettingsUi(AbsMPZNodeVM actionViewModel);
}
