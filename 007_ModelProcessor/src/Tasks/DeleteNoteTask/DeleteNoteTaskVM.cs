/*
 * View model for the note-deleting task that exposes the data model's Notes list for binding.
 * Assigning a new list goes through SetDmProperty, which writes it back to the data model.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.DeleteNoteTask;

namespace ModelProcessor.Tasks.DeleteNoteTask;

[SettingsView(typeof(DeleteNoteTaskView))]
public sealed class DeleteNoteTaskVM(DeleteNoteTaskDM dm)
    : AbsTaskVM(dm)
{
    public ObservableCollection<RegexValueQuadruple> Notes
    {
        get => dm.Notes;
        // The lambda stores the new list on the data model. The current list and the incoming
        // value are passed along with it.
        set => SetDmProperty(newValue => dm.Notes = newValue,
                             Notes,
                             value);
    }
}
