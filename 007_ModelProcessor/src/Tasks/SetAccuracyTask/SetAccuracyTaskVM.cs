/*
 * Binds the accuracy kind and its value, kept as a string, to a SetAccuracyTaskDM. Each is read
 * from the data model and written through SetDmProperty.
 */
using ModelProcessor.CommonSource.Enums;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetAccuracyTask;

[SettingsView(typeof(SetAccuracyTaskView))]
public sealed class SetAccuracyTaskVM : AbsTaskVM
{
  private readonly SetAccuracyTaskDM _dm;

  public SetAccuracyTaskVM(SetAccuracyTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  /// <summary>
  /// Returns the concrete data model type so callers need no cast.
  /// </summary>
  public override SetAccuracyTaskDM DataModel => _dm;

  public AccuracyKind AccuracyKind
  {
    get => _dm.AccuracyKind;
    set => SetDmProperty(val => _dm.AccuracyKind = val, AccuracyKind, value);
  }

  public string Value
  {
    get => _dm.Value;
    set => SetDmProperty(val => _dm.Value = val, Value, value);
  }
}
