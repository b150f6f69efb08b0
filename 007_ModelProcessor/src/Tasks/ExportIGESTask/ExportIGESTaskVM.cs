/*
 * Exposes the assembly config and the four export flags to the settings view. Each property reads
 * directly from the wrapped data model and writes through SetDmProperty with the current and the
 * new value, so the view model holds no copy of the settings.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.ExportIGESTask;

[SettingsView(typeof(ExportIGESTaskView))]
public sealed class ExportIGESTaskVM : AbsExportTaskVM
{
	private ExportIGESTaskDM _dm;

	public ExportIGESTaskVM(ExportIGESTaskDM dm) : base(dm)
	{
		_dm = dm;
	}

	public IgesAssyConfig AssemblyConfig
	{
		get => _dm.AssemblyConfig;
		set => this.SetDmProperty(val => _dm.AssemblyConfig = val, this.AssemblyConfig, value);
	}


	/// <summary>
	/// The four flag properties repeat one pattern, so a new flag needs its own property both here
	/// and on the data model.
	/// </summary>
	public bool ExportQuilts
	{
		get => _dm.ExportQuilts;
		set => this.SetDmProperty(val => _dm.ExportQuilts = val, this.ExportQuilts, value);
	}


	public bool ExportSolids
	{
		get => _dm.ExportSolids;
		set => this.SetDmProperty(val => _dm.ExportSolids = val, this.ExportSolids, value);
	}


	public bool ExportSurfaces
	{
		get => _dm.ExportSurfaces;
		set => this.SetDmProperty(val => _dm.ExportSurfaces = val, this.ExportSurfaces, value);
	}


	public bool ExportWireframe
	{
		get => _dm.ExportWireframe;
		set => this.SetDmProperty(val => _dm.ExportWireframe = val, this.ExportWireframe, value);
	}
}
