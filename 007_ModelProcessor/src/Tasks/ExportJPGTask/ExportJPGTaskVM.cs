/*
 * Exposes Height and Width to the settings view, reading from the data model and writing through
 * SetDmProperty. Each property carries an UndoRedo attribute with a label for the change.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ExportJPGTask;

[SettingsView(typeof(ExportJPGTaskView))]
public sealed class ExportJPGTaskVM : AbsExportTaskVM
{
    private ExportJPGTaskDM _dm;

    public ExportJPGTaskVM(ExportJPGTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    [UndoRedo("Height changed")]
    public string Height
    {
        get => _dm.Height;
        set => this.SetDmProperty(val => _dm.Height = val, this.Height, value);
    }


	[UndoRedo("Width changed")]
	public string Width
    {
        get => _dm.Width;
        set => this.SetDmProperty(val => _dm.Width = val, this.Width, value);
    }
}
