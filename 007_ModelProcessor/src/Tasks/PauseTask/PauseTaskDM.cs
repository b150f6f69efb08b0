using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.PauseTask;

/// <summary>
/// Data-model for pausing the processing of the file(s) for a specified amount of time.
/// </summary>
[GTXmlType("Pause")]
[Categorized(Category.ModelProcessor)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(PauseTaskVM))]
[TitleKey("Tasks_PauseTask_Title")]
[DescriptionKey("Tasks_PauseTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[Since(2026, 04, 13)]
[HelpKey("mp_Task_Pause")]
public sealed class PauseTaskDM : AbsTaskDM, IDeepCopyable<PauseTaskDM>, IEquatable<PauseTaskDM>
{
    #region Properties

    /// <summary>
    /// Gets / sets the kind of Creo models in which this task is operating on.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds()
            .Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// Gets / sets the number of seconds to wait.
    /// </summary>
    [field: GTXmlField("WaitForSeconds")]
    public string WaitForSeconds { get; set; } = "5";

    #endregion

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException if the instance is not a PauseTaskDM.
        PauseTaskDM t = (PauseTaskDM)instance;
        base.CloneFrom(t);
        // The wait is a string, so copying it copies the text exactly as it was entered.
        WaitForSeconds = t.WaitForSeconds;
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        // Cloning creates an empty instance and fills it through CloneFrom.
        PauseTaskDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    /// <inheritdoc cref="IDeepCopyable{T}.Clone" />
    PauseTaskDM IDeepCopyable<PauseTaskDM>.Clone()
    {
        return (PauseTaskDM)Clone();
    }

    /// <inheritdoc />
    public bool Equals(PauseTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }

        // The wait is compared as text, so "5" and "05" count as different settings even though
        // they describe the same number of seconds.
        return ReferenceEquals(this, other)
               || base.Equals(other)
               && WaitForSeconds.Equals(other.WaitForSeconds);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is PauseTaskDM other && Equals(other));
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // For example, the default gives "... - Wait for 5s". The text is shown as entered,
        // without being parsed.
        return $"{base.ToString()} - Wait for {WaitForSeconds}s";
    }
}
