/*
 * Data model for a task that declares a global user variable with a name and an initial value,
 * both kept as text and defaulting to empty. The model scope starts as an empty collection and
 * HasFilter is false. CloneFrom copies the base state and then both strings; Clone builds a fresh
 * instance through it, and the typed interface copy casts that result back. Equals requires
 * matching base state and an exact, ordinal match of Name and Value.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;
using CyraRel;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.GlobalUserVariableTask;

[GTXmlType("GlobalUserVariable")]
[Categorized(Category.ModelProcessor)]
[TaskColor(TaskColor.Variable)]
[TaskViewModel(typeof(GlobalUserVariableVM))]
[TitleKey("Tasks_GlobalUserVariableTask_Title")]
[DescriptionKey("Tasks_GlobalUserVariableTask_Description")]
[TaskScope( Scope.Resources )]
[Since(2025, 2, 17)]
[HelpKey("mp_Task_SetGlobalUserVariable")]
public sealed class GlobalUserVariableDM
    : AbsTaskDM
    , IDeepCopyable<GlobalUserVariableDM>
    , IEquatable<GlobalUserVariableDM>
{
    /// <summary>
    /// Starts empty, where the export tasks start with preset model kinds.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal sealed override ObservableCollection< CreoModelTypes > CreoModelScope { get; set; } = new();

    [field: GTXmlField("Name")]
    public string Name { get; set; } = "";

    [field: GTXmlField("Value")]
    public string Value { get; set; } = "";


    public override void CloneFrom( object instance )
    {
        // There is no null check here, unlike the ExportSTL and ExportTIFF CloneFrom methods;
        // another type fails the cast.
        GlobalUserVariableDM dm = (GlobalUserVariableDM)instance;
        base.CloneFrom( dm );
        Name = dm.Name;
        Value = dm.Value;
    }

    /// <summary>
    /// Returns the base type AbsTaskNodeDM, so the typed interface copy below has to cast.
    /// </summary>
    public override AbsTaskNodeDM Clone()
    {
        GlobalUserVariableDM copy = new();
        copy.CloneFrom(this);
        return copy;
    }

    GlobalUserVariableDM IDeepCopyable<GlobalUserVariableDM>.Clone()
    {
        return (GlobalUserVariableDM)Clone();
    }

    public bool Equals(GlobalUserVariableDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // The leading true lets each condition sit on its own line; evaluation stops at the first
        // false.
        return true
            && base.Equals(other)
            && Name.Equals(other.Name)
            && Value.Equals(other.Value);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is GlobalUserVariableDM other && Equals(other));
    }

    public override string ToString()
    {
        // For example, Name "Count" and Value "3" print as: Declare global user variable Count
        // with initial value "3".
        return $"{base.ToString()} - Declare global user variable {Name} with initial value \"{Value}\"";
    }

    public override bool HasFilter => false;
}
