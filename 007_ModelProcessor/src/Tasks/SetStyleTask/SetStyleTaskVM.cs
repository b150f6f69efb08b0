/*
 * Exposes the style task's StyleName text to its settings view, reading from the wrapped data
 * model and writing through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetStyleTask;

[SettingsView(typeof(SetStyleTaskView))]
public sealed class SetStyleTaskVM : AbsTaskVM
{
    private readonly SetStyleTaskDM _dm;

    public SetStyleTaskVM(SetStyleTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public override SetStyleTaskDM DataModel => _dm;

    public string StyleName
    {
        get => _dm.StyleName;
        set => SetDmProperty(val => _dm.StyleName = val, StyleName, value);
    }
}
