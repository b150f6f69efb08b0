/*
 * View model for the MS-DOS task that reports itself to the license counter by adding its full
 * task id to RunMsdosTasks. It also exposes its data model with the concrete type through
 * DataModel.
 */
using System.Diagnostics.CodeAnalysis;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.StartMsdosCommandTask;

[SettingsView(typeof(StartMsdosCommandTaskView))]
public sealed class StartMsdosCommandTaskVM : AbsShellCommandTaskVM
{
    private StartMsdosCommandTaskDM _dm;

    public StartMsdosCommandTaskVM(StartMsdosCommandTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public override void CountLicensedTasks(License.LicenseCheckCounter counter)
    {
        counter.RunMsdosTasks.Add(GetFullTaskId());
    }

    public override StartMsdosCommandTaskDM DataModel => _dm;
}
