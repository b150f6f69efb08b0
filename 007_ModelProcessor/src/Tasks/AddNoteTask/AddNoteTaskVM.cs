/*
 * Exposes an AddNoteTaskDM to its settings view: every property reads the wrapped model directly
 * and writes through SetDmProperty, which receives a setter for the model, the current value and
 * the new value.
 */
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls;
using NLog;
using System.Collections.ObjectModel;
using System.Windows;

namespace ModelProcessor.Tasks.AddNoteTask
{
    [SettingsView(typeof(AddNoteTaskView))]
    public sealed class AddNoteTaskVM : AbsTaskVM
    {
        #region Fields

        /// <summary>
        /// The data model the properties read and write.
        /// </summary>
        private AddNoteTaskDM _manager = null!;

        public AddNoteTaskVM(AddNoteTaskDM dm) : base(dm)
        {
            // Kept with its concrete type so the properties reach the note fields without casts.
            _manager = dm;
        }

        #endregion Fields

        #region Properties

        public string NoteFile
        {
            get => _manager.NoteFile;
            set => this.SetDmProperty(note => _manager.NoteFile = note, NoteFile, value);
        }

        public string TextHeight
        {
            get => _manager.TextHeight;
            set => this.SetDmProperty(height => _manager.TextHeight = height, TextHeight, value);
        }
        
        public ObservableCollection<RegexValueTriple> Notes
        {
            get => _manager.Notes;
            // Assigning swaps the model's collection; edits made through the getter act on the
            // model's own list.
            set => this.SetDmProperty(notes => _manager.Notes = notes, Notes, value);
        }

        #endregion Properties
    }
}
