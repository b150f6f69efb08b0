using ModelProcessor.License;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SaveModel;

[SettingsView(typeof(SaveModelTaskView))]
public sealed class SaveModelTaskVM : AbsTaskVM
{
  private readonly SaveModelTaskDM _dm;

  public SaveModelTaskVM(SaveModelTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public override SaveModelTaskDM DataModel => _dm;

  public bool OnlyIfNoErrorsOccurred
  {
    get => _dm.OnlyIfNoErrorsOccurred;
    set => SetDmProperty(val => _dm.OnlyIfNoErrorsOccurred = val, OnlyIfNoErrorsOccurred, value);
  }

  /// <summary>
  /// Counts this task among the save tasks for the licence check, under its full task id.
  /// </summary>
  public override void CountLicensedTasks(LicenseCheckCounter counter)
  {
    counter.SaveTasks.Add(GetFullTaskId());
  }
}
