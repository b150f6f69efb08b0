/*
 * Exposes the sheet-scale task's Scale text to its settings view; reads come from the wrapped data
 * model and writes go through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetCurrentSheetScale;

[SettingsView(typeof(SetCurrentSheetScaleTaskView))]
public sealed class SetCurrentSheetScaleTaskVM : AbsTaskVM
{
  private readonly SetCurrentSheetScaleTaskDM _dm;

  public SetCurrentSheetScaleTaskVM(SetCurrentSheetScaleTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public override SetCurrentSheetScaleTaskDM DataModel => _dm;

  public string Scale
  {
    get => _dm.Scale;
    set => SetDmProperty(val => _dm.Scale = val, Scale, value);
  }
}
