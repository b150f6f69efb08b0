using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ReportGeometryPropertiesTask;
/// <summary>
///  Taskdefinition Datamodel that holds all parameters for the ReportGeometryPropertiesTask
/// </summary>
[GTXmlType("ReportGeometryProperties")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportGeometryPropertiesTaskVM))]
[TitleKey("Tasks_ReportGeometryPropertiesTask_Title")]
[DescriptionKey("Tasks_ReportGeometryPropertiesTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_ReportGeometryProperties")]
[Since(2024, 6, 20)]
public sealed class ReportGeometryPropertiesTaskDM : AbsReportTaskDM, IDeepCopyable<ReportGeometryPropertiesTaskDM>, IEquatable<ReportGeometryPropertiesTaskDM>
{
    /// <summary>
    /// Defines whether the report hints the mass should be written.
    /// </summary>
    [field: GTXmlField("ReportMass")]
    public bool ReportMass { get; set; }

    /// <summary>
    /// Defines whether the report hints the volume should be written.
    /// </summary>
    [field: GTXmlField("ReportVolume")]
    public bool ReportVolume { get; set; }

    /// <summary>
    /// Defines whether the report hints the gravitiy center should be written.
    /// </summary>
    [field: GTXmlField("ReportGravityCenter")]
    public bool ReportGravityCenter { get; set; }

    /// <summary>
    /// Defines whether the report hints the boundaryBox should be written.
    /// </summary>
    [field: GTXmlField("ReportBoundaryBox")]
    public bool ReportBoundaryBox { get; set; }

    /// <summary>
    /// Defines whether the report hints the surfaceArea should be written.
    /// </summary>
    [field: GTXmlField("ReportSurfaceArea")]
    public bool ReportSurfaceArea { get; set; }

    /// <summary>
    /// Defines whether the report hints the inertia should be written.
    /// </summary>
    [field: GTXmlField("ReportInertia")]
    public bool ReportInertia { get; set; }

    /// <summary>
    /// !BEWARE: CreoScope means the Scope for elements in Creo, not to be confused with the tasks scope.
    /// Moreover, the Task scope is defined by the Task attribute
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v))];

    /// <inheritdoc />
    public override ReportGeometryPropertiesTaskDM Clone()
    {
        // Clone returns the concrete type, so the explicit interface method needs no cast.
        ReportGeometryPropertiesTaskDM taskData = new();
        taskData.CloneFrom(this);
        return taskData;
    }

    ReportGeometryPropertiesTaskDM IDeepCopyable<ReportGeometryPropertiesTaskDM>.Clone()
    {
        return this.Clone();
    }

    public override void CloneFrom(object instance)
    {
        // A null instance throws ArgumentNullException here, before the cast.
        ArgumentNullException.ThrowIfNull(instance);
        var castedInstance = (ReportGeometryPropertiesTaskDM)instance;
        base.CloneFrom(castedInstance);

        // ReportName is copied again after base.CloneFrom has run, so it ends up with the source's
        // value either way.
        this.ReportName = castedInstance.ReportName;
        this.ReportMass = castedInstance.ReportMass;
        this.ReportVolume = castedInstance.ReportVolume;
        this.ReportGravityCenter = castedInstance.ReportGravityCenter;
        this.ReportBoundaryBox = castedInstance.ReportBoundaryBox;
        this.ReportSurfaceArea = castedInstance.ReportSurfaceArea;
        this.ReportInertia = castedInstance.ReportInertia;
    }

    public bool Equals(ReportGeometryPropertiesTaskDM? other)
    {
        // The null check is left to base.Equals. The null-conditional reads below keep a null
        // other from throwing.
        bool isEqual = base.Equals(other);

        // Equals(object, object) boxes each bool, and a bool is then compared with a null when
        // other is null.
        isEqual &= Equals(ReportMass, other?.ReportMass) && Equals(this.ReportVolume, other?.ReportVolume)
                   && Equals(this.ReportGravityCenter, other?.ReportGravityCenter)
                   && Equals(this.ReportBoundaryBox, other?.ReportBoundaryBox) &&
                   Equals(this.ReportSurfaceArea, other?.ReportSurfaceArea) &&
                   Equals(this.ReportInertia, other?.ReportInertia);

        return isEqual;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is ReportGeometryPropertiesTaskDM other && this.Equals(other);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // The items are joined with a single space, so the output is one line.
        string nl = " ";
        string[] toStringItems =
        [
            base.ToString(),
            $",ReportMass: {this.ReportMass}, ReportVolume: {this.ReportVolume}, ReportGravityCenter: {this.ReportGravityCenter}, ReportBoundaryBox: {this.ReportBoundaryBox}, ReportSurfaceArea: {this.ReportSurfaceArea}, ReportInertia: {this.ReportInertia}, Report name :{this.ReportName}" + "}}"
        ];
        return string.Join(nl, toStringItems);
    }
}
