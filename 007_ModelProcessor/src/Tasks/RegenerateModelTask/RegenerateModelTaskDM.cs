using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RegenerateModelTask;

/// <summary>
/// Data-model for regenerating a given model.
/// </summary>
[GTXmlType("RegenerateModel")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(RegenerateModelTaskVM))]
[TitleKey("Tasks_RegenerateModelTask_Title")]
[DescriptionKey("Tasks_RegenerateModelTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_RegenModel")]
[Since(2023, 12, 13)]
public sealed class RegenerateModelTaskDM : AbsTaskDM, IDeepCopyable<RegenerateModelTaskDM>,
    IEquatable<RegenerateModelTaskDM>
{
    #region Properties

    /// <summary>
    /// Gets or sets the kind of Creo models in which this task is operating on.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds()
            .Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// Gets or sets whether the model should be reloaded in memory by means of force re-generation.
    /// </summary>
    [field: GTXmlField("ForceRegeneration")]
    public bool ForceRegeneration { get; set; }

    /// <summary>
    /// Gets or sets whether the model's tree should be refreshed when loaded.
    /// </summary>
    [field: GTXmlField("RefreshModelTree")]
    public bool RefreshModelTree { get; set; }

    /// <summary>
    /// The maximum number of runs. It defaults to 1, and it is saved, cloned, compared and shown in
    /// ToString.
    /// </summary>
    [field: GTXmlField("MaxNumberOfRuns")]
    public int MaxNumberOfRuns { get; set; } = 1;

    #endregion

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException if the instance is not a RegenerateModelTaskDM.
        RegenerateModelTaskDM t = (RegenerateModelTaskDM)instance;
        base.CloneFrom(t);

        // Every setting added to this class must also be copied here; otherwise clones silently
        // fall back to the defaults.
        ForceRegeneration = t.ForceRegeneration;
        RefreshModelTree = t.RefreshModelTree;
        MaxNumberOfRuns = t.MaxNumberOfRuns;
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        // Cloning creates an empty instance and fills it through CloneFrom, so a setting only has
        // to be added to CloneFrom.
        RegenerateModelTaskDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    /// <inheritdoc cref="IDeepCopyable{T}.Clone" />
    RegenerateModelTaskDM IDeepCopyable<RegenerateModelTaskDM>.Clone()
    {
        return (RegenerateModelTaskDM)Clone();
    }

    /// <inheritdoc />
    public bool Equals(RegenerateModelTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }

        // && binds tighter than ||, so this reads as "same reference, or base state and all three
        // settings match."
        return ReferenceEquals(this, other)
               || base.Equals(other)
               && ForceRegeneration == other.ForceRegeneration
               && RefreshModelTree == other.RefreshModelTree
               && MaxNumberOfRuns == other.MaxNumberOfRuns;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is RegenerateModelTaskDM other && Equals(other));
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // For example, with ForceRegeneration true, RefreshModelTree false and 3 runs, this gives
        // "... - Regenerate Model (Force), Do not refresh model tree, max retries: 3".
        return $"{base.ToString()} - Regenerate Model ({(ForceRegeneration ? "Force" : "Do not force")}), {(RefreshModelTree ? "" : "Do not ")}refresh model tree, max retries: {MaxNumberOfRuns}";
    }
}
