using ModelProcessor.Tasks.TaskGroup.TaskGroupModes;

namespace ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// A group of tasks in a task list; its mode says which models the tasks run on.
/// </summary>
public sealed class TaskGroupVM : AbsTaskGroupVM
{
    private static readonly TaskGroupModeManager ModeManager = new();
    private AbsTaskGroupModeVM? _mode;

    public TaskGroupVM(TaskGroupDM dm) : base(dm)
    {
        _mode = dm.Mode is null ? null : ModeManager.DataModelToViewModel(dm.Mode);
    }

    public override TaskGroupDM DataModel => (TaskGroupDM)base.DataModel;

    /// <summary>
    /// The mode of the group; setting it stores the mode's data model.
    /// </summary>
    public AbsTaskGroupModeVM? Mode
    {
        get => _mode;
        set
        {
            SetDmProperty(val => DataModel.Mode = val, DataModel.Mode, value?.DataModel);
            _mode = value;
            OnPropertyChanged();
        }
    }
}
