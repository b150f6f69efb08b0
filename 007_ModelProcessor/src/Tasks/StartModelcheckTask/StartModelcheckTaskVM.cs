/*
 * View model for the ModelCHECK task that mirrors the three data model options one to one. Each
 * getter reads the data model directly, so the view model keeps no separate copy. Each setter
 * hands SetDmProperty a lambda that writes the data model, together with the current and new
 * values.
 */
using System.Diagnostics.CodeAnalysis;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.StartModelcheckTask;

[SettingsView(typeof(StartModelcheckTaskView))]
public sealed class StartModelcheckTaskVM : AbsTaskVM
{
    private StartModelcheckTaskDM _dm;

    public StartModelcheckTaskVM(StartModelcheckTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    /// <inheritdoc cref="StartModelcheckTaskDM.ShowReport"/>
    public bool ShowReport
    {
        get => _dm.ShowReport;
        set => SetDmProperty(nv => _dm.ShowReport = nv, ShowReport, value);
    }

    /// <inheritdoc cref="StartModelcheckTaskDM.CheckSubmodels"/>
    public bool CheckSubmodels
    {
        get => _dm.CheckSubmodels;
        set => SetDmProperty(nv => _dm.CheckSubmodels = nv, CheckSubmodels, value);
    }

    /// <inheritdoc cref="StartModelcheckTaskDM.ConfigFile"/>
    public string ConfigFile
    {
        get => _dm.ConfigFile;
        set => SetDmProperty(nv => _dm.ConfigFile = nv, ConfigFile, value);
    }
}
