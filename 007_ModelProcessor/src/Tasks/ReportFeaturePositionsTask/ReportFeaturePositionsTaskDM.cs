/*
 * Holds the saved settings of a report task on feature positions: a feature filter plus three
 * switches, each stored under the XML field named in its attribute. Clone builds a default
 * instance and fills it through CloneFrom, which lets the base class copy its own state first and
 * then copies the filter through the filter's own Clone. Equals compares base state, the filter
 * and the three switches, and ToString summarizes the filter and names the switches that are on.
 */
namespace ModelProcessor.Tasks.ReportFeaturePositionsTask;

using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.FeatureFilters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.Filters;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Text;

[GTXmlType("ReportFeaturePositions")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportFeaturePositionsTaskVM))]
[TitleKey("Tasks_ReportFeaturePositionsTask_Title")]
[DescriptionKey("Tasks_ReportFeaturePositionsTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 3)]
[ValidForCreoModels(CreoModelKind.Part, CreoModelKind.Assembly)]
public sealed class ReportFeaturePositionsTaskDM : AbsReportTaskDM, IDeepCopyable<ReportFeaturePositionsTaskDM>, IEquatable<ReportFeaturePositionsTaskDM>, IObjectWithFeatureFilterDM
{

    /// <summary>
    /// Starts as an AnyFeatureFilterDM node; CloneFrom and Equals both call members on it, so it
    /// must not be set to null.
    /// </summary>
    [field: GTXmlField("FeatureFilter")]
    public AbsFilterNodeDM FeatureFilter { get; set; } = new AnyFeatureFilterDM();

    [field: GTXmlField("SearchRecursively")]
    public bool SearchRecursively { get; set; } = true;

    [field: GTXmlField("ReportCoordinateSystemPositions")]
    public bool ReportCoordinateSystemPositions { get; set; } = true;

    [field: GTXmlField("ReportDatumPlanes")]
    public bool ReportDatumPlanes { get; set; } = true;

    public override void CloneFrom(object instance)
    {
        // A wrong type throws InvalidCastException here, while a null instance passes the cast and
        // fails on a later member access.
        ReportFeaturePositionsTaskDM other = (ReportFeaturePositionsTaskDM)instance;
        base.CloneFrom(other);
        // Goes through the filter's Clone instead of assigning the reference; the three bools are
        // plain value copies.
        FeatureFilter = other.FeatureFilter.Clone();
        SearchRecursively = other.SearchRecursively;
        ReportCoordinateSystemPositions = other.ReportCoordinateSystemPositions;
        ReportDatumPlanes = other.ReportDatumPlanes;
    }

    /// <summary>
    /// CloneFrom overwrites each field it copies, so the constructor defaults of those fields do
    /// not survive in the clone.
    /// </summary>
    public override AbsTaskNodeDM Clone()
    {
        ReportFeaturePositionsTaskDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// The cast back always succeeds because the overridden Clone constructs a
    /// ReportFeaturePositionsTaskDM.
    /// </summary>
    ReportFeaturePositionsTaskDM IDeepCopyable<ReportFeaturePositionsTaskDM>.Clone() => (ReportFeaturePositionsTaskDM)Clone();

    public bool Equals(ReportFeaturePositionsTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Base state is compared first, then each field in order, stopping at the first mismatch;
        // the filter is compared with its own Equals.
        return true
               && base.Equals(other)
               && FeatureFilter.Equals(other.FeatureFilter)
               && SearchRecursively.Equals(other.SearchRecursively)
               && ReportCoordinateSystemPositions.Equals(other.ReportCoordinateSystemPositions)
               && ReportDatumPlanes.Equals(other.ReportDatumPlanes);
    }

    public override bool Equals(object? obj)
    {
        // Null and objects of any other type give false; instances of this type go to the typed
        // Equals.
        return ReferenceEquals(this, obj) || obj is ReportFeaturePositionsTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new();

        // Example: with all three switches on, the text ends with "SearchRecursively,
        // ReportCoordinateSystemPositions, ReportDatumPlanes, "; with all off it ends right after
        // the colon and space.
        stringBuilder.Append($"{base.ToString()} - Report feature positions matching {FeatureFilter}: ");

        if (SearchRecursively)
        {
            stringBuilder.Append("SearchRecursively, ");
        }

        if (ReportCoordinateSystemPositions)
        {
            stringBuilder.Append("ReportCoordinateSystemPositions, ");
        }

        if (ReportDatumPlanes)
        {
            stringBuilder.Append("ReportDatumPlanes, ");
        }

        return stringBuilder.ToString();
    }
}
