/*
 * Exposes the relations task's two switches, ApplyToRelations and ApplyToPostRegenRelations, and
 * its SetTo choice to the settings view. Every property reads the wrapped data model directly, and
 * every setter passes a write delegate, the current value and the new value to SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetRelationsUnitSensitiveTask;

[SettingsView(typeof(SetRelationsUnitSensitiveTaskView))]
public sealed class SetRelationsUnitSensitiveTaskVM : AbsTaskVM
{
    private readonly SetRelationsUnitSensitiveTaskDM _dm;

    public SetRelationsUnitSensitiveTaskVM(SetRelationsUnitSensitiveTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public override SetRelationsUnitSensitiveTaskDM DataModel => _dm;

    public bool ApplyToRelations
    {
        get => _dm.ApplyToRelations;
        set => SetDmProperty(val => _dm.ApplyToRelations = val, ApplyToRelations, value);
    }

    public bool ApplyToPostRegenRelations
    {
        get => _dm.ApplyToPostRegenRelations;
        set => SetDmProperty(val => _dm.ApplyToPostRegenRelations = val, ApplyToPostRegenRelations, value);
    }

    public SetRelationsUnitSensitiveTaskSetTo SetTo
    {
        get => _dm.SetTo;
        set => SetDmProperty(val => _dm.SetTo = val, SetTo, value);
    }
}
