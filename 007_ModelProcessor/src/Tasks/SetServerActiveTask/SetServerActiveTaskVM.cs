/*
 * Exposes the server task's Server pattern to its settings view, reading the wrapped data model
 * and sending writes through SetDmProperty with the current and new value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetServerActiveTask;

[SettingsView(typeof(SetServerActiveTaskView))]
public sealed class SetServerActiveTaskVM : AbsTaskVM
{
    private readonly SetServerActiveTaskDM _dm;

    public SetServerActiveTaskVM(SetServerActiveTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public override SetServerActiveTaskDM DataModel => _dm;

    public RegexValue Server
    {
        get => _dm.Server;
        set => SetDmProperty(val => _dm.Server = val, Server, value);
    }
}
