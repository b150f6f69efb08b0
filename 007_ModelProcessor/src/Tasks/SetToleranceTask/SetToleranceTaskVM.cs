/*
 * Settings view model of the tolerance task. Both properties read straight from the data model and
 * write through SetDmProperty, so the data model stays the only store of the tolerance version and
 * class.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetToleranceTask;

[SettingsView(typeof(SetToleranceTaskView))]
public sealed class SetToleranceTaskVM : AbsTaskVM
{
    private readonly SetToleranceTaskDM _dm;

    public SetToleranceTaskVM(SetToleranceTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public override SetToleranceTaskDM DataModel => _dm;

    public ToleranceVersion ToleranceVersion
    {
        get => _dm.ToleranceVersion;
        set => SetDmProperty(val => _dm.ToleranceVersion = val, ToleranceVersion, value);
    }

    public ToleranceClass ToleranceClass
    {
        get => _dm.ToleranceClass;
        set => SetDmProperty(val => _dm.ToleranceClass = val, ToleranceClass, value);
    }
}
