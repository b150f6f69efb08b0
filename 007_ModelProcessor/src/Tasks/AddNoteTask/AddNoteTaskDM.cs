/*
 * Holds the settings of a drawing task that adds notes: a note file path, a text height kept as
 * text, and a list of RegexValueTriple note positions. The attributes give its XML name, category,
 * view model, help key and the drawing model kind it applies to. Clone creates an empty instance
 * and fills it through CloneFrom, which copies the base state, then the strings, then a new
 * collection of cloned notes, so the copy has its own list. Equality checks base state, both
 * strings and the notes in order.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.AddNoteTask
{
    [GTXmlType("AddNote")]
    [Categorized(Category.DrawingNotes)]
    [TaskColor(TaskColor.Adding)]
    [TaskViewModel(typeof(AddNoteTaskVM))]
    [TitleKey("Tasks_AddNoteTask_Title")]
    [DescriptionKey("Tasks_AddNoteTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 9, 1)]
    [ValidForCreoModels(CreoModelKind.Drawing)]
    [HelpKey("mp_Task_AddNote")]
    public sealed class AddNoteTaskDM : AbsTaskDM,
        IDeepCopyable<AddNoteTaskDM>, ICloneable, IEquatable<AddNoteTaskDM>
    {
        #region Properties

        [field: GTXmlField("NoteFile")]
        public string NoteFile { get; set; } = "";

        /// <summary>
        /// Stored as an unparsed string and empty by default.
        /// </summary>
        [field: GTXmlField("TextHeight")]
        public string TextHeight { get; set; } = "";

        /// <summary>
        /// describes the note positions in a drawing frame
        /// </summary>
        [field: GTXmlField("Notes")]
        public ObservableCollection<RegexValueTriple> Notes { get; set; } =
            new ObservableCollection<RegexValueTriple>();

        #endregion Properties

        #region Methods

        public override AddNoteTaskDM Clone()
        {
            var cloned = new AddNoteTaskDM();

            cloned.CloneFrom(this);

            return cloned;
        }

        AddNoteTaskDM IDeepCopyable<AddNoteTaskDM>.Clone() => Clone();

        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException when given any other type.
            var manager = (AddNoteTaskDM)instance;

            base.CloneFrom(manager);

            NoteFile = manager.NoteFile;
            TextHeight = manager.TextHeight;
            Notes = new ObservableCollection<RegexValueTriple>(
                manager.Notes.Select(note => note.Clone()));
        }

        public bool Equals(AddNoteTaskDM? other)
        {
            if (other is null) return false;
            if (this == other) return true;
            // SequenceEqual compares by position, so the same notes in a different order make the
            // tasks unequal.
            return base.Equals(other) &&
                   NoteFile == other.NoteFile &&
                   TextHeight == other.TextHeight &&
                   Notes.SequenceEqual(other.Notes);
        }

        public override bool Equals(object? obj)
        {
            // Objects that are not an AddNoteTaskDM, null included, compare unequal.
            return this == obj || obj is AddNoteTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Add Note from {NoteFile} with text height {TextHeight} to: [{string.Join(", ", Notes.Select(note => note.ToString()))}]";
        }

        #endregion Methods
    }
}
