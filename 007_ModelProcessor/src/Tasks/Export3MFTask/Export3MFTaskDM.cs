/*
 * Export task for 3MF output, serialized as "Export3MF" and defaulting to every solid model kind.
 * It adds no settings, so cloning, equality and text output all defer to the base.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.Export3MFTask;

[GTXmlType("Export3MF")]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(Export3MFTaskVM))]
[TitleKey("Tasks_Export3MFTask_Title")]
[DescriptionKey("Tasks_Export3MFTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 4, 11)]
[HelpKey("mp_Task_Export3MF")]
public sealed class Export3MFTaskDM : AbsExportTaskDM, IEquatable<Export3MFTaskDM>, IDeepCopyable<Export3MFTaskDM>
{
    /// <summary>
    /// One CreoModelTypes per kind from AllSolidCreoModelKinds, in a new collection for each
    /// instance.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// Uses ExportMode.FromProfile, whereas the 2D PDF task uses FromSettings.
    /// </summary>
    public Export3MFTaskDM() : base(ExportMode.FromProfile)
    {
    }

    public override Export3MFTaskDM Clone()
    {
        var clone = new Export3MFTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    public override void CloneFrom(object instance)
    {
        // The cast throws for a source that is not an Export3MFTaskDM; there are no extra fields
        // to copy.
        var dm = (Export3MFTaskDM)instance;
        base.CloneFrom(dm);
    }

    public bool Equals(Export3MFTaskDM? other)
    {
        return base.Equals(other);
    }

    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return obj is Export3MFTaskDM other && Equals(other);
    }

    /// <summary>
    /// No cast is needed because the covariant Clone already returns Export3MFTaskDM.
    /// </summary>
    Export3MFTaskDM IDeepCopyable<Export3MFTaskDM>.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {
        // Adds " Export 3MF" with a leading space and no dash, unlike the other tasks' " - "
        // suffixes.
        return base.ToString() + " Export 3MF";
    }
}
