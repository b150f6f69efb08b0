/*
 * Models the header section of an action list as a task group that has no filter and cannot be
 * deleted. MPZTaskListRootDM keeps one in _head, appends to it through AddChildToHeader, and
 * deep-copies and compares it together with the other sections.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.TaskGroup.TaskGroupModes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZDataModels;

/// <summary>
/// The element is named "Header", not "Head". MPZTaskListRootDM derives HeadTag from this attribute
/// by reflection, so the deserializer matches only this exact id.
/// </summary>
[GTXmlType("Header")]
[TaskViewModel(typeof(TaskHeadVM))]
[TitleKey("Tasks_TaskHeader_Title")]
[HideFromPalette]
public sealed class TaskHeadDM : AbsTaskGroupDM, IDeepCopyable<TaskHeadDM>, IEquatable<TaskHeadDM>
{
    [GTXmlField("Mode")]
    [Obsolete("Only task groups have modes, not head/body/foot/resources! These are not evaluated in C++")]
    private readonly AbsTaskGroupModeDM __mode;

    /// <summary>
    /// Creates a new Task Header from scratch.
    /// </summary>
    public TaskHeadDM() { }

    #region IDeepCopyable

    /// <inheritdoc />
    public override TaskHeadDM Clone()
    {
        // Copying goes through the inherited CloneFrom on a new instance. The specific return type
        // lets the root assign the copy to _head without casting.
        var clone = new TaskHeadDM();
        clone.CloneFrom(this);
        return clone;
    }

    #endregion

    #region AbsTaskNodeDM

    /// <inheritdoc />
    public override bool CanBeDeleted => false;

    #endregion

    #region AbsTaskGroupDM

    /// <inheritdoc />
    public override bool HasFilter => false;

    #endregion

    #region IEquatable<TaskHeadDM>

    /// <inheritdoc/>
    public bool Equals(TaskHeadDM? other) => base.Equals(other);

    #endregion

    #region object

    /// <inheritdoc/>
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Since TaskHeadDM is sealed, the type test admits only headers. A body or foot holding
        // identical children therefore compares unequal.
        return obj.GetType() == this.GetType() && this.Equals((TaskHeadDM)obj);
    }

    #endregion
}
