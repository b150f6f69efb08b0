/*
 * Holds the settings of a model task that edits dimensions from a file: the file path and the CSV
 * format used to read it. CloneFrom copies the path and clones the format object, so a copy never
 * shares its format with the source. Equals compares the base settings, the path and the formats.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;
using System.Linq;
using ModelProcessor.Tasks.EditDimensionFromFileTask;

namespace ModelProcessor.Tasks.EditDimensionFromFileTask;

[GTXmlType("EditDimensionFromFile")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EditDimensionFromFileTaskVM))]
[TitleKey("Tasks_EditDimensionFromFileTask_Title")]
[DescriptionKey("Tasks_EditDimensionFromFileTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026,9,1)]
[ValidForCreoModels(CreoModelKind.Part, CreoModelKind.Assembly)]
[HelpKey("mp_Task_EditDimFromFile")]

public sealed class EditDimensionFromFileTaskDM: AbsTaskDM, IDeepCopyable<EditDimensionFromFileTaskDM>, IEquatable<EditDimensionFromFileTaskDM>
{
    [field: GTXmlField("File")] public string File { get; set; } = "";
    /// <summary>
    /// The format starts as a new instance, so Clone and Equals can call members on it directly.
    /// </summary>
    [field: GTXmlField("Format")] public CSVImportFormatDM Format { get; set; } = new CSVImportFormatDM();

    public override EditDimensionFromFileTaskDM Clone()
    {
        EditDimensionFromFileTaskDM result = new();
        result.CloneFrom(this);
        return result;
    }

    EditDimensionFromFileTaskDM IDeepCopyable<EditDimensionFromFileTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance) 
    {
        EditDimensionFromFileTaskDM other = (EditDimensionFromFileTaskDM)instance;
        base.CloneFrom(other);
        File = other.File;
        // The format is cloned, not assigned, so that later edits to one task's format do not
        // reach the other task.
        Format = other.Format.Clone();
    }

    public bool Equals(EditDimensionFromFileTaskDM other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        // The path is compared with ==, so "Dims.csv" and "dims.csv" count as different even where
        // the file system would treat them alike.
        return base.Equals(other) &&
               File == other.File &&
               Format.Equals(other.Format);
    }

    public override bool Equals(object obj) => ReferenceEquals(this, obj) || obj is EditDimensionFromFileTaskDM other && Equals(other);
    public override string ToString() => $"{base.ToString()} - Edit model dimensions from {File} ({Format})";
}
