using System;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.TaskGroup.TaskGroupModes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// A group of tasks that runs its tasks once for each model (or sheet, state, …) its mode names.
/// </summary>
[GTXmlType("TaskGroup")]
[Categorized(Category.Group)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(TaskGroupVM))]
[TitleKey("Tasks_TaskGroup_Title")]
[DescriptionKey("Tasks_TaskGroup_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
public sealed class TaskGroupDM : AbsTaskGroupDM, IDeepCopyable<TaskGroupDM>, IEquatable<TaskGroupDM>
{
    [GTXmlField("Mode")]
    private AbsTaskGroupModeDM? _mode;

    /// <summary>
    /// Which models the group runs its tasks on; null until a mode is chosen.
    /// </summary>
    public AbsTaskGroupModeDM? Mode
    {
        get => _mode;
        set => _mode = value;
    }

    public override bool CanBeDeleted => true;

    public override TaskGroupDM Clone()
    {
        var clone = new TaskGroupDM();
        clone.CloneFrom(this);
        return clone;
    }

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);
        _mode = ((TaskGroupDM)instance)._mode?.Clone();
    }

    public bool Equals(TaskGroupDM? other) => base.Equals(other) && Equals(_mode, other!._mode);

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || obj is TaskGroupDM other && Equals(other);

    public override int GetHashCode() => base.GetHashCode();

    public override string ToString() => $"{base.ToString()} mode {_mode}";
}
