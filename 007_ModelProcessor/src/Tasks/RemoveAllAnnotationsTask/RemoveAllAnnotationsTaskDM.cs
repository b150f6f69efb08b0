/*
 * Data model for a task that removes every annotation from a drawing, scoped to drawings only and
 * carrying no settings of its own. Clone creates a fresh instance and copies into it through
 * CloneFrom. Since the class adds no fields, both copying and equality come down to what the base
 * class compares and copies.
 */
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RemoveAllAnnotationsTask;

/// <summary>
/// Data-model for removing all annotations in a given drawing.
/// </summary>
[GTXmlType("RemoveAllAnnotations")]
[Categorized(Category.Drawing)]
[TaskColor(TaskColor.Removing)]
[TaskViewModel(typeof(RemoveAllAnnotationsTaskVM))]
[TitleKey("Tasks_RemoveAllAnnotationsTask_Title")]
[DescriptionKey("Tasks_RemoveAllAnnotationsTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 06, 11)]
[HelpKey("mp_Task_RemoveAllAnnotations")]
public sealed class RemoveAllAnnotationsTaskDM : AbsTaskDM, IDeepCopyable<RemoveAllAnnotationsTaskDM>,
    IEquatable<RemoveAllAnnotationsTaskDM>
{
    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // The cast makes a source of the wrong type fail with InvalidCastException before any
        // state is copied.
        RemoveAllAnnotationsTaskDM t = (RemoveAllAnnotationsTaskDM)instance;
        // With no fields of its own, the base copy is the whole copy.
        base.CloneFrom(t);
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        // The fresh instance starts with the drawing-only scope default until CloneFrom runs.
        RemoveAllAnnotationsTaskDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    /// <inheritdoc cref="IDeepCopyable{T}.Clone" />
    RemoveAllAnnotationsTaskDM IDeepCopyable<RemoveAllAnnotationsTaskDM>.Clone()
    {
        // The cast always succeeds because Clone always builds this type.
        return (RemoveAllAnnotationsTaskDM)Clone();
    }

    /// <inheritdoc />
    public bool Equals(RemoveAllAnnotationsTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }

        // Equality is the same reference or else plain base equality, because this class adds
        // nothing to compare.
        return ReferenceEquals(this, other) || base.Equals(other);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        // The pattern match gives false for null and for any other task type, even one whose base
        // state matches.
        return ReferenceEquals(this, obj) || (obj is RemoveAllAnnotationsTaskDM other && Equals(other));
    }

    /// <inheritdoc />
    public override string ToString()
    {
        return base.ToString() + " - Remove Unused Drawing Models";
    }

    #region Properties

    /// <summary>
    /// Gets the kind of Creo models in which this task is operating on.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    [
        new(CreoModelKind.Drawing)
    ];

    #endregion
}
