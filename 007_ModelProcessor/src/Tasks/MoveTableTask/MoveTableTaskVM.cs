/*
 * View model that passes the table list of MoveTableTaskDM through to the wrapped model, so the
 * view edits the model's collection directly.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.MoveTableTask;

/// <summary>
/// View-Model for <see cref="MoveTableTaskDM" />.
/// </summary>
[SettingsView(typeof(MoveTableTaskView))]
public sealed class MoveTableTaskVM : AbsTaskVM
{
    private MoveTableTaskDM dm;

    public MoveTableTaskVM(MoveTableTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    public ObservableCollection<RegexValueQuintuple> Tables
    {
        get => dm.Tables;
        // Replacing the whole collection goes through SetDmProperty with the old and new values.
        set => SetDmProperty(val => dm.Tables = val, Tables, value);
    }
}
