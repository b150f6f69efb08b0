using ModelProcessor.License;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.StartMsdosCommandTask;

namespace ModelProcessor.Tasks.StartPythonScriptTask;

[SettingsView(typeof(StartPythonScriptTaskView))]
public sealed class StartPythonScriptTaskVM : AbsShellCommandTaskVM
{
  private readonly StartPythonScriptTaskDM _dm;

  public StartPythonScriptTaskVM(StartPythonScriptTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public override StartPythonScriptTaskDM DataModel => _dm;

  public bool OverridePythonInterpreterExecutable
  {
    get => _dm.OverridePythonInterpreterExecutable;
    set => SetDmProperty(val => _dm.OverridePythonInterpreterExecutable = val, OverridePythonInterpreterExecutable, value);
  }

  /// <summary>
  /// Counts this task among the Python tasks for the licence check, under its full task id.
  /// </summary>
  public override void CountLicensedTasks(LicenseCheckCounter counter)
  {
    counter.RunPythonTasks.Add(GetFullTaskId());
  }
}
