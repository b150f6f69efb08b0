/*
 * Lets the settings view read and edit the stored markup and legacy type name. Each write goes to
 * SetDmProperty with the data model's setter, the current value and the new value.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.MissingTask;

[SettingsView(typeof(MissingTaskView))]
public sealed class MissingTaskVM : AbsTaskVM
{
    MissingTaskDM dm;

    public MissingTaskVM(MissingTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    public string MarkupText
    {
        get => dm.MarkupText;
        set
        {
            SetDmProperty(val => dm.MarkupText = val, MarkupText, value);
        }
    }

    public string LegacyType
    {
        get => dm.LegacyType;
        set
        {
            SetDmProperty(val => dm.LegacyType = val, LegacyType, value);
        }
    }
}
