/*
 * Exposes the task's ConfigName to its settings view, reading from and writing to the wrapped data
 * model without keeping a value of its own.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.LoadConfigFromUservariablesTask;

[SettingsView(typeof(LoadConfigFromUservariablesTaskView))]
public sealed class LoadConfigFromUservariablesTaskVM : AbsTaskVM
{
    LoadConfigFromUservariablesTaskDM dm;

    public LoadConfigFromUservariablesTaskVM(LoadConfigFromUservariablesTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }
    public string ConfigName
    {
        get => dm.ConfigName;
        set
        {
            // Hands SetDmProperty a setter lambda, the current value and the new value, instead of
            // assigning the value directly.
            SetDmProperty(val => dm.ConfigName = val, ConfigName, value);
        }
    }

}
