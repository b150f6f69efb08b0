/*
 * Exposes the two options of the data model for binding. Each getter reads straight from the
 * model, and each setter gives SetDmProperty a lambda that writes the model, along with the
 * current value and the new one.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ChangeAllDesignationFlagsTask;

[SettingsView(typeof(ChangeAllDesignationFlagsTaskView))]
public sealed class ChangeAllDesignationFlagsTaskVM : AbsTaskVM
{
    private ChangeAllDesignationFlagsTaskDM dm;

    public ChangeAllDesignationFlagsTaskVM(ChangeAllDesignationFlagsTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    public SetDesignationFlagTo SetTo
    {
        set => SetDmProperty(set => dm.SetTo = set, SetTo, value);
        get => dm.SetTo;
    }

    public bool ChangeGeneric
    {
        set => SetDmProperty(set => dm.ChangeGeneric = set, ChangeGeneric, value);
        get => dm.ChangeGeneric;
    }
}
