using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace ModelProcessor.Tasks.ReportLayersTask;

/// <summary>
///  Taskdefinition Datamodel that holds all parameters for the ReportLayersTask.
/// </summary>
[GTXmlType("ReportLayers")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportLayersTaskVM))]
[TitleKey("Tasks_ReportLayersTask_Title")]
[DescriptionKey("Tasks_ReportLayersTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 3, 13)]
[HelpKey("mp_Task_ReportLayers")]
public sealed class ReportLayersTaskDM : AbsReportTaskDM, IDeepCopyable<ReportLayersTaskDM>, IEquatable<ReportLayersTaskDM>
{
    #region settings

    /// <summary>
    /// Gets or sets whether the name of the layer should be reported.
    /// </summary>
    [field: GTXmlField("ReportNames")]
    public bool ReportNames { get; set; } = true;

    /// <summary>
    /// Gets or sets whether the statuses of the layer should be reported.
    /// </summary>
    [field: GTXmlField("ReportStatuses")]
    public bool ReportStatuses { get; set; }

    /// <summary>
    /// Gets or sets whether the number of contained elements (direct / total) should be reported.
    /// </summary>
    [field: GTXmlField("ReportNumElems")]
    public bool ReportNumElems { get; set; }

    /// <summary>
    /// Gets or sets in which mode the list report should report the layers (All items / only top items).
    /// </summary>
    [field: GTXmlField("ReportMode")]
    public ReportLayersReportMode ReportMode { get; set; }

    /// <summary>
    /// Gets or sets the filter for the layers (regex).
    /// </summary>
    [field: GTXmlField("FilterLayerName")]
    public RegexValue FilterLayerName { get; set; } = new RegexValue();

    #endregion

    /// <summary>
    /// !BEWARE: CreoScope means the Scope for elements in Creo, not to be confused with the tasks scope.
    /// Moreover, the Task scope is defined by the Task attribute
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // A cast failure is thrown when the instance is not a ReportLayersTaskDM.
        var castedInstance = (ReportLayersTaskDM)instance;
        // The shared report settings are copied by the base class first, and then the layer
        // options are copied.
        base.CloneFrom(castedInstance);

        this.ReportNames = castedInstance.ReportNames;
        this.ReportStatuses = castedInstance.ReportStatuses;
        this.ReportNumElems = castedInstance.ReportNumElems;
        this.ReportMode = castedInstance.ReportMode;
        // The filter is cloned and not shared, so that editing the copy's regex does not change
        // the original.
        this.FilterLayerName = castedInstance.FilterLayerName.Clone();
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        // Clone goes through CloneFrom, so any field added there is also copied by Clone.
        var taskData = new ReportLayersTaskDM();
        taskData.CloneFrom(this);
        return taskData;
    }

    ReportLayersTaskDM IDeepCopyable<ReportLayersTaskDM>.Clone()
    {
        return (ReportLayersTaskDM)this.Clone();
    }

    public bool Equals(ReportLayersTaskDM? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // FilterLayerName is compared with its own Equals, which keeps equality in step with the
        // cloned filter copy.
        return base.Equals(other)
            && this.ReportNames.Equals(other.ReportNames)
            && this.ReportStatuses.Equals(other.ReportStatuses)
            && this.ReportNumElems.Equals(other.ReportNumElems)
            && this.ReportMode.Equals(other.ReportMode)
               && this.FilterLayerName.Equals(other.FilterLayerName);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        // This overload is not matched by a GetHashCode override here.
        return ReferenceEquals(this, obj) || obj is ReportLayersTaskDM other && this.Equals(other);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder sb = new();

        // The output lists only the enabled options, each followed by ", ", and then the mode and
        // the filter.
        sb.Append($"{base.ToString()} - Report Layers: ");
        if (this.ReportNames)
        {
            sb.Append("Names, ");
        }

        if (this.ReportStatuses)
        {
            sb.Append("Statuses, ");
        }

        if (this.ReportNumElems)
        {
            sb.Append("ReportNumElems, ");
        }

        sb.Append($"with mode {ReportMode} (Name: {this.FilterLayerName})");

        return sb.ToString();
    }
}
