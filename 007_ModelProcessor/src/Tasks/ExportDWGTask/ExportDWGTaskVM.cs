/*
 * Exposes ExportConfig to the settings view; reads come straight from the data model, and writes
 * go through SetDmProperty with the old and the new value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ExportDWGTask;

[SettingsView(typeof(ExportDWGTaskView))]
public sealed class ExportDWGTaskVM : AbsExportTaskVM
{
	private ExportDWGTaskDM _dm;

	public ExportDWGTaskVM(ExportDWGTaskDM dm) : base(dm)
	{
		_dm = dm;
	}

	public DWGExportConfig ExportConfig
	{
		get => _dm.ExportConfig;
		set => this.SetDmProperty(val => _dm.ExportConfig = val, this.ExportConfig, value);
	}
}
