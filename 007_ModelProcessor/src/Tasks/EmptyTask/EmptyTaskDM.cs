/*
 * Hidden placeholder task, serialized as "EmptyTask", with no fields of its own and an empty Creo
 * scope by default. Cloning and equality only route through the base class after a type cast or
 * null and reference checks.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EmptyTask;

[GTXmlType("EmptyTask")]
[Categorized(Category.Group)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(EmptyTaskVM))]
[TitleKey("Tasks_EmptyTask_Title")]
[DescriptionKey("Tasks_EmptyTask_Description")]
[TaskScope()]
[Since(2025, 6, 27)]
[HideFromPalette]
public sealed class EmptyTaskDM : AbsTaskDM, IDeepCopyable<EmptyTaskDM>, IEquatable<EmptyTaskDM>
{
    /// <summary>
    /// Starts empty, unlike the other tasks here, so no model kind is preselected.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new();

    public override void CloneFrom(object instance)
    {
        // A source of any other type makes this cast throw before base.CloneFrom copies anything.
        var dm = (EmptyTaskDM)instance;

        base.CloneFrom(dm);
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new EmptyTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// The cast is safe because Clone always constructs an EmptyTaskDM.
    /// </summary>
    EmptyTaskDM IDeepCopyable<EmptyTaskDM>.Clone()
    {
        return (EmptyTaskDM)Clone();
    }

    public bool Equals(EmptyTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        return base.Equals(other);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is EmptyTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        // Appends " - NOP" to whatever the base text is.
        return $"{base.ToString()} - NOP";
    }
}
