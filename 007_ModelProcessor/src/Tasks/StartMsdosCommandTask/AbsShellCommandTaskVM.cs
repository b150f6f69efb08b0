/*
 * Shared view model for shell-command tasks that exposes the settings of AbsShellCommandTaskDM:
 * the inline script, background mode, wait time, the three output targets and the arguments. Every
 * property reads the data model directly and writes through a lambda handed to SetDmProperty, so
 * the only values kept are those in the data model. The obsolete before-opening field of the data
 * model has no property here.
 */
using GTViewModelPalette;

namespace ModelProcessor.Tasks.StartMsdosCommandTask;

/// <summary>
/// Abstract VM for a Task that executes shell commands
/// </summary>
public abstract class AbsShellCommandTaskVM : AbsTaskVM
{
    /// <summary>
    /// Typed as AbsShellCommandTaskDM so the properties can reach the shell settings; a derived
    /// view model such as StartMsdosCommandTaskVM keeps its own typed reference to the same object.
    /// </summary>
    private AbsShellCommandTaskDM _dm;

    protected AbsShellCommandTaskVM(AbsShellCommandTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    /// <inheritdoc cref="AbsShellCommandTaskDM.InlineScript" />
    public virtual string InlineScript
    {
        get => _dm.InlineScript;
        // InlineScript is virtual, unlike the other properties, so a derived view model can change
        // how the script is read or written.
        set => SetDmProperty(val => _dm.InlineScript = val, InlineScript, value, nameof(InlineScript));
    }

    /// <inheritdoc cref="AbsShellCommandTaskDM.RunInBackground" />
    public bool RunInBackground
    {
        get => _dm.RunInBackground;
        set => SetDmProperty(val => _dm.RunInBackground = val, RunInBackground, value, nameof(RunInBackground));
    }

    /// <inheritdoc cref="AbsShellCommandTaskDM.WaitTime" />
    public string WaitTime
    {
        get => _dm.WaitTime;
        set => SetDmProperty(val => _dm.WaitTime = val, WaitTime, value, nameof(WaitTime));
    }

    /// <inheritdoc cref="AbsShellCommandTaskDM.SaveStdout" />
    public string SaveStdout
    {
        get => _dm.SaveStdout;
        set => SetDmProperty(val => _dm.SaveStdout = val, SaveStdout, value, nameof(SaveStdout));
    }

    /// <inheritdoc cref="AbsShellCommandTaskDM.SaveStderr" />
    public string SaveStderr
    {
        get => _dm.SaveStderr;
        set => SetDmProperty(val => _dm.SaveStderr = val, SaveStderr, value, nameof(SaveStderr));
    }

    /// <inheritdoc cref="AbsShellCommandTaskDM.SaveRetCode" />
    public string SaveRetCode
    {
        get => _dm.SaveRetCode;
        set => SetDmProperty(val => _dm.SaveRetCode = val, SaveRetCode, value, nameof(SaveRetCode));
    }
    
    /// <inheritdoc cref="AbsShellCommandTaskDM.Arguments" />
    public string Arguments
    {
        get => _dm.Arguments;
        set => SetDmProperty(val => _dm.Arguments = val, Arguments, value, nameof(Arguments));
    }
}
