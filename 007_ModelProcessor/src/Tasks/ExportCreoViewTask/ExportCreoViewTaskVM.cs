/*
 * Exposes CreoViewFileKind to the settings view, reading straight from the wrapped data model and
 * routing every write through SetDmProperty with the current and the new value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ExportCreoViewTask;

[SettingsView(typeof(ExportCreoViewTaskView))]
public sealed class ExportCreoViewTaskVM : AbsExportTaskVM
{ 
	private ExportCreoViewTaskDM _dm;

	public ExportCreoViewTaskVM(ExportCreoViewTaskDM dm) : base(dm)
	{
		_dm = dm;
	}

	public CreoViewKind CreoViewFileKind
	{
		get => _dm.CreoViewFileKind;
		set => this.SetDmProperty(val => _dm.CreoViewFileKind = val, this.CreoViewFileKind, value);
	}
}
