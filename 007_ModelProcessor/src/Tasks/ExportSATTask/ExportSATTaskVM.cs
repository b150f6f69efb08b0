/*
 * Exposes the three SAT options of the data model to the view. Each getter reads the model, and
 * each setter passes SetDmProperty the current value, the new value and a callback that writes the
 * model.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportSATTask;

/// <summary>
/// The ViewModel for the Export Task
/// </summary>
[SettingsView(typeof(ExportSATTaskView))]
public sealed class ExportSATTaskVM : AbsExportTaskVM
{
    public ExportSATTaskVM(ExportSATTaskDM dm) : base(dm)
    {
    }

    private ExportSATTaskDM Dm => (ExportSATTaskDM)base.Dm;

    public SATAssyConfig AssemblyConfig
    {
        get => Dm.AssemblyConfig;
        set => SetDmProperty((val) => { Dm.AssemblyConfig = val; }, AssemblyConfig, value);
    }            

    public bool ExportQuilts
    {
        get => Dm.ExportQuilts;
        set => SetDmProperty((val) => { Dm.ExportQuilts = val; }, ExportQuilts, value);
    }

    public bool ExportSolids
    {
        get => Dm.ExportSolids;
        set => SetDmProperty((val) => { Dm.ExportSolids = val; }, ExportSolids, value);
    }
}
