/*
 * Holds the settings of a task that adds relations to part and assembly models: the relation text,
 * a second text for relations labelled post-regeneration, where to add them, and a failure-check
 * switch. CloneFrom copies the base state first and then the four values, and Clone runs it on a
 * fresh instance, with the typed interface version casting the base-typed result. Equality needs
 * the base state and all four values to match; both texts are compared ordinally, so a difference
 * in case or whitespace alone makes two tasks unequal.
 */
using System;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.AddModelRelationsTask;

[GTXmlType("AddModelRelations")]
[Categorized(Category.Relations)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddModelRelationsTaskVM))]
[TitleKey("Tasks_AddModelRelationsTask_Title")]
[DescriptionKey("Tasks_AddModelRelationsTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_AddModelRelations")]
[Since(2024, 04, 26)]
public sealed class AddModelRelationsTaskDM : AbsTaskDM, IDeepCopyable<AddModelRelationsTaskDM>, IEquatable<AddModelRelationsTaskDM>
{
    /// <summary>
    /// Defaults the scope to both parts and assemblies, unlike the material tasks, which default to
    /// parts only.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
    {
        new CreoModelTypes(CreoModelKind.Part),
        new CreoModelTypes(CreoModelKind.Assembly),
    };

    [field: GTXmlField("AddAt")]
    public RelationAppendTo AddAt { get; set; } = RelationAppendTo.End;

    [field: GTXmlField("DisableFailureCheck")]
    public bool DisableFailureCheck { get; set; }

    [field: GTXmlField("Relations")]
    public string Relations { get; set; } = "";

    [field: GTXmlField("PostRegenRelations")]
    public string PostRegenRelations { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        AddModelRelationsTaskDM i = (AddModelRelationsTaskDM)instance;
        base.CloneFrom(i);
        AddAt = i.AddAt;
        DisableFailureCheck = i.DisableFailureCheck;
        Relations = i.Relations;
        PostRegenRelations = i.PostRegenRelations;
    }

    public override AbsTaskNodeDM Clone()
    {
        AddModelRelationsTaskDM c = new();
        c.CloneFrom(this);
        return c;
    }

    AddModelRelationsTaskDM IDeepCopyable<AddModelRelationsTaskDM>.Clone()
        => (AddModelRelationsTaskDM)Clone();

    public bool Equals(AddModelRelationsTaskDM? other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;

        return base.Equals(other)
               && AddAt.Equals(other.AddAt)
               && DisableFailureCheck.Equals(other.DisableFailureCheck)
               && Relations.Equals(other.Relations)
               && PostRegenRelations.Equals(other.PostRegenRelations);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is AddModelRelationsTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        // DisableFailureCheck is printed under the label "Check", so "Check True" means the check
        // is turned off.
        return $"{base.ToString()} - Add Relations (Check {DisableFailureCheck}) at {AddAt}: Relations \"{Relations}\", PostRegenRelations \"{PostRegenRelations}\"";
    }
}
