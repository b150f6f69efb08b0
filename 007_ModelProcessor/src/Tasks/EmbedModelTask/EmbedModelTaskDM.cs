/*
 * Task data model for embedding, serialized as "EmbedModel", with no settings beyond the base
 * task's and a Creo scope that starts as assemblies only. Clone builds a new instance and fills it
 * through CloneFrom, which adds nothing to the base copy. Equality follows the same pattern: null
 * and reference checks, then the base comparison.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EmbedModelTask;

[GTXmlType("EmbedModel")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EmbedModelTaskVM))]
[TitleKey("Tasks_EmbedModelTask_Title")]
[DescriptionKey("Tasks_EmbedModelTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_EmbedModel")]
[Since(2024, 4, 11)]
public sealed class EmbedModelTaskDM : AbsTaskDM, IDeepCopyable<EmbedModelTaskDM>, IEquatable<EmbedModelTaskDM>
{
    /// <summary>
    /// Each new instance starts with its own collection holding a single assembly entry, so edits
    /// to one task's scope do not reach another's.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
    {
        new(CreoModelKind.Assembly), // Only assemblies can be embedded.
    };

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException if instance is another task type, so the base copy
        // never runs for a mismatched source.
        var dm = (EmbedModelTaskDM)instance;

        base.CloneFrom(dm);
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new EmbedModelTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// Explicit interface form hands IDeepCopyable callers the concrete type; the cast holds
    /// because Clone always builds an EmbedModelTaskDM.
    /// </summary>
    EmbedModelTaskDM IDeepCopyable<EmbedModelTaskDM>.Clone()
    {
        return (EmbedModelTaskDM)Clone();
    }

    public bool Equals(EmbedModelTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        return base.Equals(other);
    }

    public override bool Equals(object? obj)
    {
        // Objects of any other type compare unequal, even when their base state matches.
        return ReferenceEquals(this, obj) || obj is EmbedModelTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Embed Model";
    }
}
