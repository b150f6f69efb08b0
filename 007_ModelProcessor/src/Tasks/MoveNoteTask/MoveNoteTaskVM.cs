using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.MoveNoteTask
{
  /// <summary>
  /// Task View Model for Move Note
  /// </summary>
  [SettingsView(typeof(MoveNoteTaskView))]
  sealed public class MoveNoteTaskVM : AbsTaskVM
  {
    private MoveNoteTaskDM dataModel;

    public MoveNoteTaskVM(MoveNoteTaskDM dm) : base(dm)
    {
      dataModel = dm;
    }

    #region Public members
    /// <summary>
    /// NoteId/value set (Notes To Move)
    /// </summary>
    public ObservableCollection<RegexValueQuintuple> Notes
    {
      get { return dataModel.Notes; }
      // Replacing the whole list goes through SetDmProperty; item edits inside the list do not
      // pass through this setter.
      set { SetDmProperty(val => dataModel.Notes = val, Notes, value); }
    }
    #endregion
  }
}
