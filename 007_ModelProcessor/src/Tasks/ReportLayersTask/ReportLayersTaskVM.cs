using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReportLayersTask;
/// <summary>
/// Defines the ViewModel of <see cref="ReportLayersTaskDM"/>.
/// </summary>
[SettingsView(typeof(ReportLayersTaskView))]
public sealed class ReportLayersTaskVM : AbsReportTaskVM
{
    /// <summary>
    /// Every property below reads from and writes to this data model. None of them holds state of
    /// its own.
    /// </summary>
    private ReportLayersTaskDM Dm { get; set; }

    public ReportLayersTaskVM(ReportLayersTaskDM dm) : base(dm)
    {
        this.Dm = dm;
    }

    /// <inheritdoc />
    public override ReportLayersTaskDM DataModel => this.Dm;

    /// <summary>
    /// Gets or sets whether the name of the layer should be reported.
    /// </summary>
    public bool ReportNames
    {
        get => this.Dm.ReportNames;
        // Changes go through SetDmProperty, so every edit on the settings page reaches the data
        // model that is saved and compared.
        set => this.SetDmProperty(val => this.Dm.ReportNames = val, this.ReportNames, value);
    }

    /// <summary>
    /// Gets or sets whether the statuses of the layer should be reported.
    /// </summary>
    public bool ReportStatuses
    {
        get => this.Dm.ReportStatuses;
        set => this.SetDmProperty(val => this.Dm.ReportStatuses = val,
            this.ReportStatuses, value);
    }

    /// <summary>
    /// Gets or sets whether the number of contained elements (direct / total) should be reported.
    /// </summary>
    public bool ReportNumElems
    {
        get => this.Dm.ReportNumElems;
        set => this.SetDmProperty(val => this.Dm.ReportNumElems = val,
            this.ReportNumElems, value);
    }

    /// <summary>
    /// Gets or sets in which mode the list report should report the layers (All items / only top items).
    /// </summary>
    public ReportLayersReportMode ReportMode
    {
        get => this.Dm.ReportMode;
        set => this.SetDmProperty(val => this.Dm.ReportMode = val,
            this.ReportMode, value);
    }

    /// <summary>
    /// Gets or sets the filter for the layers (regex).
    /// </summary>
    public RegexValue FilterLayerName
    {
        get => this.Dm.FilterLayerName;
        // The filter object is replaced as a whole. Edits made inside the existing RegexValue do
        // not pass through this setter.
        set => this.SetDmProperty(val => this.Dm.FilterLayerName = val,
            this.FilterLayerName, value);
    }
}
