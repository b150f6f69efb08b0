using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.TaskGroup.TaskGroupModes;

namespace ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// A group of tasks in a task list; its mode says which models the tasks run on.
/// </summary>
[SettingsView(typeof(TaskGroupView))]
public sealed class TaskGroupVM : AbsTaskGroupVM
{
    private static readonly TaskGroupModeManager ModeManager = new();
    private AbsTaskGroupModeVM? _mode;
    private IReadOnlyList<AbsTaskGroupModeVM>? _modes;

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
            DataModel.Mode = value?.DataModel;
            if (SetProperty(ref _mode, value))
            {
                OnPropertyChanged(nameof(ModeSettingsUi));
            }
        }
    }

    /// <summary>
    /// The modes the group can be given: its own mode and a new one of every other kind.
    /// </summary>
    public IReadOnlyList<AbsTaskGroupModeVM> Modes =>
        _modes ??= (_mode is null
            ? ModeManager.GetAllModes(null)
            : ModeManager.GetAllModes(_mode.DataModel.GetType()).Prepend(_mode)).ToList();

    /// <summary>
    /// The settings page of the group's mode; null for a mode without settings.
    /// </summary>
    public FrameworkElement? ModeSettingsUi => _mode is null ? null : ModeManager.CreateSettingsUi(_mode);
}
