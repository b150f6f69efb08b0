/*
 * Data model of the task that adds relation text to features passing the feature filter. It stores
 * where to add the text, a failure-check flag and the relations as one string. CloneFrom copies
 * base state and then these three values, and Clone creates an empty instance and fills it through
 * CloneFrom. Equals compares base state and the three values.
 */
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.AddModelRelationsTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddFeatureRelationsTask;

/// <summary>
/// Adds relations to every feature the feature filter lets through.
/// </summary>
[GTXmlType("AddFeatureRelations")]
[Categorized(Category.Relations)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddFeatureRelationsTaskVM))]
[TitleKey("Tasks_AddFeatureRelationsTask_Title")]
[DescriptionKey("Tasks_AddFeatureRelationsTask_Description")]
[TaskScope(Scope.Body)]
public sealed class AddFeatureRelationsTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<AddFeatureRelationsTaskDM>, IEquatable<AddFeatureRelationsTaskDM>
{
    /// <summary>
    /// Unlike the solid-kind default of most tasks here, this default scope lists only Part and
    /// Assembly.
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

    public override void CloneFrom(object instance)
    {
        AddFeatureRelationsTaskDM i = (AddFeatureRelationsTaskDM)instance;
        base.CloneFrom(i);
        AddAt = i.AddAt;
        DisableFailureCheck = i.DisableFailureCheck;
        // Strings are immutable, so assigning the reference is enough for an independent copy.
        Relations = i.Relations;
    }

    public override AbsTaskNodeDM Clone()
    {
        AddFeatureRelationsTaskDM c = new();
        c.CloneFrom(this);
        return c;
    }

    /// <summary>
    /// The explicit interface member reuses the base-typed Clone. The cast holds because Clone
    /// always constructs this class.
    /// </summary>
    AddFeatureRelationsTaskDM IDeepCopyable<AddFeatureRelationsTaskDM>.Clone()
        => (AddFeatureRelationsTaskDM)Clone();

    public bool Equals(AddFeatureRelationsTaskDM? other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        // Relations is compared with string.Equals, which is ordinal and case-sensitive, so texts
        // that differ only in letter case are unequal.
        return base.Equals(other)
               && AddAt.Equals(other.AddAt)
               && DisableFailureCheck.Equals(other.DisableFailureCheck)
               && Relations.Equals(other.Relations);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is AddFeatureRelationsTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        // With the flag unset this prints "Check False", and the relations text appears inside
        // double quotes.
        return $"{base.ToString()} - Add Feature Relations (Check {DisableFailureCheck}) at {AddAt}: Relations \"{Relations}\"";
    }
}
