/*
 * Stores the list of notes to move in a drawing as RegexValueQuintuple rows, serialized under the
 * XML field Notes and starting as an empty collection. CloneFrom replaces the list with a new
 * collection of cloned rows, so a copy made through Clone shares no row objects with its source.
 * Equals requires base equality and the same rows in the same order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.MoveNoteTask
{
  /// <summary>
  /// Data model for the task MoveNoteTask
  /// </summary>
  [GTXmlType("MoveNote")]
  [Categorized(Category.DrawingNotes)]
  [TaskColor(TaskColor.Changing)]
  [TaskViewModel(typeof(MoveNoteTaskVM))]
  [TitleKey("Tasks_MoveNoteTask_Title")]
  [DescriptionKey("Tasks_MoveNoteTask_Description")]
  [TaskScope(Scope.Body)]
  [Since(2026, 9, 1)]
  [ValidForCreoModels(CreoModelKind.Drawing)]
  [HelpKey("mp_Task_MoveNote")]
  sealed public class MoveNoteTaskDM : AbsTaskDM, IDeepCopyable<MoveNoteTaskDM>
  {
    #region Public members
    /// <summary>
    /// NoteId/value set (Notes to Move)
    /// </summary>
    [field: GTXmlField("Notes")]
    public ObservableCollection<RegexValueQuintuple> Notes { get; set; } = [];

    #endregion Public members

    #region Overriden methods
    /// <inheritdoc />
    public override MoveNoteTaskDM Clone()
    {
      MoveNoteTaskDM clone = new();
      clone.CloneFrom(this);

      return clone;
    }

    MoveNoteTaskDM IDeepCopyable<MoveNoteTaskDM>.Clone()
    {
      return Clone();
    }

    /// <inheritdoc/>
    public override void CloneFrom(object instance)
    {
      MoveNoteTaskDM other = (MoveNoteTaskDM)instance;
      base.CloneFrom(other);

      // Cloning each row, rather than copying the collection reference, keeps edits to the copy's
      // rows from reaching the original.
      Notes = new ObservableCollection<RegexValueQuintuple>(other.Notes.Select(note => note.Clone()));
    }

    /// <inheritdoc />
    public bool Equals(MoveNoteTaskDM other)
    {
      if (other == null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      // SequenceEqual compares position by position using the rows' default equality, so the same
      // rows in a different order are unequal.
      return base.Equals(other) &&
             Notes.SequenceEqual(other.Notes);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj) || (obj is MoveNoteTaskDM other && Equals(other));
    }

    ///<inheritdoc/>
    public override string ToString()
    {
      // With rows a and b, the text ends in " - Move Notes: [a, b]", and an empty list gives "[]".
      return base.ToString() + " - Move Notes: [" + string.Join(", ", Notes.Select(note => note.ToString())) + "]";
    }

    #endregion Overriden methods
  }
}
