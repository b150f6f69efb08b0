/*
 * A manager pairing task node data models and view models, with a settings UI factory for each
 * task view model.
 */
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Managers;

public interface ITaskManager : IManager<AbsTaskNodeDM, AbsTaskNodeVM>
{
    FrameworkElement CreateSettingsUi(AbsTaskNodeVM actionViewModel);
}
