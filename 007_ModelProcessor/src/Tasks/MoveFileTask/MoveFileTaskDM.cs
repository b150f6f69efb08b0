/*
 * Data model for a task that moves a file, holding one flag that says whether missing target
 * directories get created; its Creo scope starts as every model kind. Clone builds a fresh
 * instance and fills it through CloneFrom, which copies the flag and hands the rest to the base
 * class. Equality combines base equality with the flag.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.MoveFileTask;

/// <summary>
/// Data-model for moving a given file.
/// </summary>
[GTXmlType("MoveFile")]
[Categorized(Category.File)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(MoveFileTaskVM))]
[TitleKey("Tasks_MoveFileTask_Title")]
[DescriptionKey("Tasks_MoveFileTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[Since(2026, 04, 10)]
[HelpKey("mp_Task_MoveFile")]
public sealed class MoveFileTaskDM : AbsFileOperationTaskDM, IDeepCopyable<MoveFileTaskDM>, IEquatable<MoveFileTaskDM>
{
    #region Properties

    /// <summary>
    /// Gets / sets the kind of Creo models in which this task is operating on.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds()
            .Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// Gets / sets whether the target directory should be created if it does not exist.
    /// </summary>
    [field: GTXmlField("CreateDirectoriesIfNotExist")]
    public bool CreateDirectoriesIfNotExist { get; set; } = true;

    #endregion

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException when given another task type, so the copy never
        // starts on a mismatched source.
        MoveFileTaskDM t = (MoveFileTaskDM)instance;
        CreateDirectoriesIfNotExist = t.CreateDirectoriesIfNotExist;
        // Copying of every inherited setting is left to the base CloneFrom.
        base.CloneFrom(t);
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        // The new instance starts with its initializer defaults (flag true, all model kinds),
        // which CloneFrom then overwrites.
        MoveFileTaskDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    /// <inheritdoc cref="IDeepCopyable{T}.Clone" />
    MoveFileTaskDM IDeepCopyable<MoveFileTaskDM>.Clone()
    {
        // The cast always succeeds because Clone always builds a MoveFileTaskDM.
        return (MoveFileTaskDM)Clone();
    }

    /// <inheritdoc />
    public bool Equals(MoveFileTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }

        // The && binds tighter than ||, so the same reference is equal at once; otherwise base
        // state and the flag must both match, e.g. equal base state with flags true and false
        // gives false.
        return ReferenceEquals(this, other)
               || base.Equals(other)
               && CreateDirectoriesIfNotExist == other.CreateDirectoriesIfNotExist;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        // The pattern match returns false for null and for any other task type before the typed
        // Equals runs.
        return ReferenceEquals(this, obj) || (obj is MoveFileTaskDM other && Equals(other));
    }

    /// <inheritdoc />
    public override string ToString()
    {
        return $"{base.ToString()} - Move (Create Directories {CreateDirectoriesIfNotExist})";
    }
}
