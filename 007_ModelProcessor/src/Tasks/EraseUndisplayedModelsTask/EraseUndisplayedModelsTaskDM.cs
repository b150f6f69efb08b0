/*
 * Settings-free task, serialized as "EraseUndisplayedModels", allowed in the header, body and
 * footer scopes. Its Creo scope defaults to every model kind. Clone creates a new object and
 * copies into it with CloneFrom, which just calls the base. Equals does null and reference checks,
 * then defers to the base.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EraseUndisplayedModelsTask;

[GTXmlType("EraseUndisplayedModels")]
[Categorized(Category.Environment)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(EraseUndisplayedModelsTaskVM))]
[TitleKey("Tasks_EraseUndisplayedModelsTask_Title")]
[DescriptionKey("Tasks_EraseUndisplayedModelsTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[HelpKey("mp_Task_EraseUndisplayedModel")]
[Since(2024, 4, 15)]
public sealed class EraseUndisplayedModelsTaskDM : AbsTaskDM, IDeepCopyable<EraseUndisplayedModelsTaskDM>, IEquatable<EraseUndisplayedModelsTaskDM>
{
    /// <summary>
    /// Builds one CreoModelTypes per kind returned by AllCreoModelKinds, in that order, into a new
    /// collection per instance.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

    public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException for a source that is not this task type.
        var dm = (EraseUndisplayedModelsTaskDM)instance;

        base.CloneFrom(dm);
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new EraseUndisplayedModelsTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// Explicit interface version returning the concrete type; the cast cannot fail since Clone
    /// creates this type.
    /// </summary>
    EraseUndisplayedModelsTaskDM IDeepCopyable<EraseUndisplayedModelsTaskDM>.Clone()
    {
        return (EraseUndisplayedModelsTaskDM)Clone();
    }

    public bool Equals(EraseUndisplayedModelsTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        return base.Equals(other);
    }

    public override bool Equals(object? obj)
    {
        // Only instances of this exact type can compare equal.
        return ReferenceEquals(this, obj) || obj is EraseUndisplayedModelsTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Erase Undisplayed Models";
    }
}
