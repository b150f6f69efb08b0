using System;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes;

/// <summary>
/// Base of the modes of a task group: which models (or sheets, states, …) the group runs its tasks
/// on. The mode's settings are saved with the group.
/// </summary>
public abstract class AbsTaskGroupModeDM : IDeepCopyable<AbsTaskGroupModeDM>, ICloneable
{
    public abstract AbsTaskGroupModeDM Clone();

    object ICloneable.Clone() => Clone();

    /// <summary>
    /// Copies the mode's settings from another mode of the same type.
    /// </summary>
    public virtual void CloneFrom(object instance)
    {
    }
}
