using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.PauseTask;

/// <summary>
/// View-Model for <see cref="PauseTaskDM" />.
/// </summary>
[SettingsView(typeof(PauseTaskView))]
public sealed class PauseTaskVM : AbsTaskVM
{
    private PauseTaskDM dm;

    public PauseTaskVM(PauseTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    /// <summary>
    /// Gets / sets the number of seconds to wait.
    /// </summary>
    public string WaitForSeconds
    {
        get => dm.WaitForSeconds;
        // The value is passed through as a string; nothing here converts it to a number or checks
        // its range.
        set => SetDmProperty(val => dm.WaitForSeconds = val, WaitForSeconds, value);
    }
}
