/*
 * Holds the settings of a drawing task that removes notes, as a list of match entries. Clone
 * builds a fresh instance and fills it through CloneFrom, which copies the base settings and then
 * deep-copies the list. Equals compares the base settings and the list element by element.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;
using System.Linq;
using ModelProcessor.Tasks.DeleteNoteTask;

namespace ModelProcessor.Tasks.DeleteNoteTask;

[GTXmlType("DeleteNote")]
[Categorized(Category.DrawingNotes)]
[TaskColor(TaskColor.Removing)]
[TaskViewModel(typeof(DeleteNoteTaskVM))]
[TitleKey("Tasks_DeleteNoteTask_Title")]
[DescriptionKey("Tasks_DeleteNoteTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026,9,1)]
[ValidForCreoModels(CreoModelKind.Drawing)]
[HelpKey("mp_Task_DeleteNote")]

public sealed class DeleteNoteTaskDM: AbsTaskDM, IDeepCopyable<DeleteNoteTaskDM>, IEquatable<DeleteNoteTaskDM>
{
    /// <summary>
    /// The list starts empty, not null, so Clone, Equals and ToString can enumerate it without a
    /// check.
    /// </summary>
    [field: GTXmlField("Notes")] public ObservableCollection<RegexValueQuadruple> Notes { get; set; } = [];

    public override DeleteNoteTaskDM Clone()
    {
        DeleteNoteTaskDM result = new();
        result.CloneFrom(this);
        return result;
    }

    DeleteNoteTaskDM IDeepCopyable<DeleteNoteTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance) 
    {
        DeleteNoteTaskDM other = (DeleteNoteTaskDM)instance;
        base.CloneFrom(other);
        // Each entry is cloned into a new collection, so editing the copy's list or its entries
        // leaves the source unchanged.
        Notes = new ObservableCollection<RegexValueQuadruple>(other.Notes.Select(note => note.Clone()));
    }

    public bool Equals(DeleteNoteTaskDM other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        // SequenceEqual checks the entries pairwise in order, so lists [a, b] and [b, a] are not
        // equal.
        return base.Equals(other) &&
               Notes.SequenceEqual(other.Notes);
    }

    public override bool Equals(object obj) => ReferenceEquals(this, obj) || obj is DeleteNoteTaskDM other && Equals(other);
    public override string ToString() => base.ToString() + " - Delete Notes: [" + string.Join(", ", Notes.Select(note => note.ToString()))+"]";
}
