/*
 * Exposes the explode-state task's Name pattern to its settings view, reading the wrapped data
 * model and sending writes through SetDmProperty with the current and new value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetExplodeStateTask;

[SettingsView(typeof(SetExplodeStateTaskView))]
public sealed class SetExplodeStateTaskVM : AbsTaskVM
{
  private readonly SetExplodeStateTaskDM _dm;

  public SetExplodeStateTaskVM(SetExplodeStateTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public override SetExplodeStateTaskDM DataModel => _dm;

  public RegexValue Name
  {
    get => _dm.Name;
    set => SetDmProperty(val => _dm.Name = val, Name, value);
  }
}
