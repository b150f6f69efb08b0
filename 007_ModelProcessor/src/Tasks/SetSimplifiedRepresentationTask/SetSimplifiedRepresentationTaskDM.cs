/*
 * Holds the settings of a task that activates a simplified representation, chosen by a RegexValue
 * pattern and a SetSimpRepKind, with an UpdateOnly flag, for solid model kinds. Clone builds an
 * empty instance and fills it through CloneFrom, and Equals compares the same three settings
 * CloneFrom sets, so a new setting belongs in both.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetSimplifiedRepresentationTask;

/// <summary>
/// Activates the simplified representation whose name matches Name, or one of the given kind.
/// </summary>
[GTXmlType("SetSimplifiedRepresentation")]
[Categorized(Category.SimpRep)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SetSimplifiedRepresentationTaskVM))]
[TitleKey("Tasks_SetSimplifiedRepresentationTask_Title")]
[DescriptionKey("Tasks_SetSimplifiedRepresentationTask_Description")]
[TaskScope(Scope.Body)]
public sealed class SetSimplifiedRepresentationTaskDM : AbsTaskDM, IDeepCopyable<SetSimplifiedRepresentationTaskDM>, IEquatable<SetSimplifiedRepresentationTaskDM>
{
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("Name")]
    public RegexValue Name { get; set; } = new();

    /// <summary>
    /// SetTo and UpdateOnly have no initializer, so a new task starts with SetTo at its type's
    /// default and UpdateOnly false.
    /// </summary>
    [field: GTXmlField("SetTo")]
    public SetSimpRepKind SetTo { get; set; }

    [field: GTXmlField("UpdateOnly")]
    public bool UpdateOnly { get; set; }

    /// <summary>
    /// Casts first, so another task type throws InvalidCastException before base.CloneFrom runs.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        var other = (SetSimplifiedRepresentationTaskDM)instance;
        base.CloneFrom(other);
        Name = other.Name.Clone();
        SetTo = other.SetTo;
        UpdateOnly = other.UpdateOnly;
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new SetSimplifiedRepresentationTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    SetSimplifiedRepresentationTaskDM IDeepCopyable<SetSimplifiedRepresentationTaskDM>.Clone() => (SetSimplifiedRepresentationTaskDM)Clone();

    public bool Equals(SetSimplifiedRepresentationTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        return base.Equals(other)
            && Name.Equals(other.Name)
            && SetTo.Equals(other.SetTo)
            && UpdateOnly.Equals(other.UpdateOnly);
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetSimplifiedRepresentationTaskDM other && Equals(other);

    /// <summary>
    /// Example: with UpdateOnly true the text ends in ", update only: True)", since a bool formats
    /// as True or False.
    /// </summary>
    public override string ToString() => $"{base.ToString()} - Set Simplified Representation {Name} ({SetTo}, update only: {UpdateOnly})";
}
