using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.RunTrailFileTask;

/// <summary>
/// View model for <see cref="RunTrailFileTaskDM"/>.
/// </summary>
[SettingsView(typeof(RunTrailFileTaskView))]
public sealed class RunTrailFileTaskVM : AbsTaskVM
{
  private readonly RunTrailFileTaskDM _dm;

  public RunTrailFileTaskVM(RunTrailFileTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public string TrailFile
  {
    get => _dm.TrailFile;
    set => SetDmProperty(val => _dm.TrailFile = val, TrailFile, value);
  }

  /// <summary>
  /// A trail file needs the licence its data model names, so it counts under TrailFileTasks.
  /// </summary>
  public override void CountLicensedTasks(License.LicenseCheckCounter counter)
  {
    counter.TrailFileTasks.Add(GetFullTaskId());
  }
}
