using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetAllDimensionBounds;

[SettingsView(typeof(SetAllDimensionBoundsTaskView))]
public sealed class SetAllDimensionBoundsTaskVM : AbsTaskVM
{
  /// <summary>
  /// Assigned by the constructor; SetTo reads and writes it.
  /// </summary>
  private SetAllDimensionBoundsTaskDM _dm = null!;

  public SetAllDimensionBoundsTaskVM(SetAllDimensionBoundsTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public SetAllDimensionBoundsTo SetTo
  {
    get => _dm.SetTo;
    // Goes through SetDmProperty with the old value so the model write and change notification
    // happen together.
    set => this.SetDmProperty(val => _dm.SetTo = val, SetTo, value);
  }
}
