using System.Reflection;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes;

/// <summary>
/// Base of the view models of the task group modes.
/// </summary>
public abstract class AbsTaskGroupModeVM : ModelBase
{
    protected AbsTaskGroupModeVM(AbsTaskGroupModeDM dm)
    {
        DataModel = dm;
    }

    public AbsTaskGroupModeDM DataModel { get; }

    /// <summary>
    /// The title of the mode, translated from the title key of its data model.
    /// </summary>
    public string Title => GTLangUtil.GetTranslation(DataModel.GetType().GetCustomAttribute<TitleKey>()?.Key ?? DataModel.GetType().Name);
}
