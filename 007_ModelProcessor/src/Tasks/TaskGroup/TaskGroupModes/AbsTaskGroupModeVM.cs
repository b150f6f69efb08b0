using ModelProcessorControls.DataClasses;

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
}
