/*
 * Holds the settings of a task, for parts and assemblies, that sets a tolerance standard and a
 * tolerance class, with cloning, equality and a text form. Clone builds an empty instance and
 * fills it through CloneFrom, and both settings are assigned there and compared in Equals.
 */
using System;
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetToleranceTask;

/// <summary>
/// Sets the tolerance standard of the model and, for the ISO standards, its tolerance class.
/// </summary>
[GTXmlType("SetTolerance")]
[Categorized(Category.ModelProperties)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SetToleranceTaskVM))]
[TitleKey("Tasks_SetToleranceTask_Title")]
[DescriptionKey("Tasks_SetToleranceTask_Description")]
[TaskScope(Scope.Body)]
public sealed class SetToleranceTaskDM : AbsTaskDM, IDeepCopyable<SetToleranceTaskDM>, IEquatable<SetToleranceTaskDM>
{
    /// <summary>
    /// The default scope is a collection expression with one Part and one Assembly entry.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Part), new CreoModelTypes(CreoModelKind.Assembly)];

    /// <summary>
    /// A new task starts at ASME14_5_2018 and Medium; ToleranceClass is stored, cloned and compared
    /// whatever ToleranceVersion holds.
    /// </summary>
    [field: GTXmlField("ToleranceVersion")]
    public ToleranceVersion ToleranceVersion { get; set; } = ToleranceVersion.ASME14_5_2018;

    [field: GTXmlField("ToleranceClass")]
    public ToleranceClass ToleranceClass { get; set; } = ToleranceClass.Medium;

    /// <summary>
    /// Casts first, so another task type throws InvalidCastException before base.CloneFrom runs.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        var other = (SetToleranceTaskDM)instance;
        base.CloneFrom(other);
        ToleranceVersion = other.ToleranceVersion;
        ToleranceClass = other.ToleranceClass;
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new SetToleranceTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    SetToleranceTaskDM IDeepCopyable<SetToleranceTaskDM>.Clone() => (SetToleranceTaskDM)Clone();

    public bool Equals(SetToleranceTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        return base.Equals(other)
            && ToleranceVersion.Equals(other.ToleranceVersion)
            && ToleranceClass.Equals(other.ToleranceClass);
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetToleranceTaskDM other && Equals(other);

    /// <summary>
    /// For a fresh task this ends in " - Set Tolerance to " followed by the text of ASME14_5_2018,
    /// a space and the text of Medium.
    /// </summary>
    public override string ToString() => $"{base.ToString()} - Set Tolerance to {ToleranceVersion} {ToleranceClass}";
}
