/*
 * Passes the tolerance task's ToleranceFile between the settings view and the data model, keeping
 * no copy of its own.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.LoadToleranceTableTask;

[SettingsView(typeof(LoadToleranceTableTaskView))]
public sealed class LoadToleranceTableTaskVM : AbsTaskVM
{
    LoadToleranceTableTaskDM dm;

    public LoadToleranceTableTaskVM(LoadToleranceTableTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    public string ToleranceFile
    {
        get => dm.ToleranceFile;
        set
        {
            SetDmProperty(val => dm.ToleranceFile = val, ToleranceFile, value);
        }
    }
}
