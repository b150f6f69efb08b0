/*
 * Holds the settings of a task that adds a material from a file to part models, with switches for
 * making it the current material and for applying it to skeleton models. CloneFrom copies the base
 * state first and then the three values, and Clone runs it on a fresh instance. Clone is declared
 * to return the base node type, so the typed interface version casts its result. Equality needs
 * the base state and all three values to match, and compares the file text ordinally, so
 * "Steel.mtl" and "steel.mtl" count as different.
 */
using System;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.AddMaterialTask;

[GTXmlType("AddMaterial")]
[Categorized(Category.Material)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddMaterialTaskVM))]
[TitleKey("Tasks_AddMaterialTask_Title")]
[DescriptionKey("Tasks_AddMaterialTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_AddMaterial")]
[Since(2024, 3, 1)]
public sealed class AddMaterialTaskDM : AbsTaskDM, IDeepCopyable<AddMaterialTaskDM>, IEquatable<AddMaterialTaskDM>
{
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
    {
        new CreoModelTypes(CreoModelKind.Part)
    };

    /// <summary>
    /// Starts empty instead of null, so a new task can be compared and printed.
    /// </summary>
    [field: GTXmlField("MaterialFile")]
    public string MaterialFile { get; set; } = "";

    [field: GTXmlField("SetAsCurrent")]
    public bool SetAsCurrent { get; set; }

    [field: GTXmlField("SetForSkeletonModels")]
    public bool SetForSkeletonModels { get; set; }

    public override void CloneFrom(object instance)
    {
        AddMaterialTaskDM a = (AddMaterialTaskDM)instance;
        base.CloneFrom(a);
        MaterialFile = a.MaterialFile;
        SetAsCurrent = a.SetAsCurrent;
        SetForSkeletonModels = a.SetForSkeletonModels;
    }

    public override AbsTaskNodeDM Clone()
    {
        AddMaterialTaskDM c = new();
        c.CloneFrom(this);
        return c;
    }

    /// <summary>
    /// The cast always succeeds because Clone constructs an AddMaterialTaskDM.
    /// </summary>
    AddMaterialTaskDM IDeepCopyable<AddMaterialTaskDM>.Clone() =>
        (AddMaterialTaskDM)Clone();

    public bool Equals(AddMaterialTaskDM? other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        if (base.Equals(other) && MaterialFile.Equals(other.MaterialFile) &&
            SetAsCurrent.Equals(other.SetAsCurrent) &&
            SetForSkeletonModels.Equals(other.SetForSkeletonModels))
            return true;

        return false;
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is AddMaterialTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return
            $"{base.ToString()} - Add material \"{MaterialFile}\" (AsCurrent: {SetAsCurrent}, ForSkeleton: {SetForSkeletonModels})";
    }
}
