using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ReportModelData;

/// <summary>
/// Report task that writes model data (accuracy, tolerance, units, features, cross sections, ...). The file data of the
/// model is reported by <see cref="ReportFileData.ReportFileDataDM"/>.
/// </summary>
[GTXmlType("ReportModelData")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportModelDataVM))]
[TitleKey("Tasks_ReportModelData_Title")]
[DescriptionKey("Tasks_ReportModelData_Description")]
[TaskScope(Scope.Body)]
public sealed class ReportModelDataDM : AbsReportTaskDM, IDeepCopyable<ReportModelDataDM>, IEquatable<ReportModelDataDM>
{
    /// <summary>
    /// Whether the accuracy of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteAccuracy")]
    public bool WriteAccuracy { get; set; }

    /// <summary>
    /// Whether the tolerance of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteTolerance")]
    public bool WriteTolerance { get; set; }

    /// <summary>
    /// Whether the unit system of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteUnitSystem")]
    public bool WriteUnitSystem { get; set; }

    /// <summary>
    /// Whether the number of features of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteNumberOfFeatures")]
    public bool WriteNumberOfFeatures { get; set; }

    /// <summary>
    /// Whether the flexible features of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteFlexibleFeatures")]
    public bool WriteFlexibleFeatures { get; set; }

    /// <summary>
    /// Whether the types of the first features of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteFirstNumberFeatureTypes")]
    public bool WriteFirstNumberFeatureTypes { get; set; }

    /// <summary>
    /// Whether the cross sections of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteCrossSections")]
    public bool WriteCrossSections { get; set; }

    /// <summary>
    /// Whether the patterns of the model is reported.
    /// </summary>
    [field: GTXmlField("WritePattern")]
    public bool WritePattern { get; set; }

    /// <summary>
    /// Whether the generic name of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteGenericName")]
    public bool WriteGenericName { get; set; }

    /// <summary>
    /// Whether the simplified representations of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteSimplifiedRepresentations")]
    public bool WriteSimplifiedRepresentations { get; set; }

    /// <summary>
    /// Whether the regeneration status of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteRegenerationFeedback")]
    public bool WriteRegenerationFeedback { get; set; }

    /// <summary>
    /// Whether the used density of the model is reported.
    /// </summary>
    [field: GTXmlField("WriteUsedDensity")]
    public bool WriteUsedDensity { get; set; }

    /// <summary>
    /// How many of the first features have their type reported when <see cref="WriteFirstNumberFeatureTypes"/> is set;
    /// kept as typed.
    /// </summary>
    [field: GTXmlField("NumberFeatureTypesToWrite")]
    public string NumberFeatureTypesToWrite { get; set; } = "0";

    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        var other = (ReportModelDataDM)instance;
        base.CloneFrom(other);
        WriteAccuracy = other.WriteAccuracy;
        WriteTolerance = other.WriteTolerance;
        WriteUnitSystem = other.WriteUnitSystem;
        WriteNumberOfFeatures = other.WriteNumberOfFeatures;
        WriteFlexibleFeatures = other.WriteFlexibleFeatures;
        WriteFirstNumberFeatureTypes = other.WriteFirstNumberFeatureTypes;
        WriteCrossSections = other.WriteCrossSections;
        WritePattern = other.WritePattern;
        WriteGenericName = other.WriteGenericName;
        WriteSimplifiedRepresentations = other.WriteSimplifiedRepresentations;
        WriteRegenerationFeedback = other.WriteRegenerationFeedback;
        WriteUsedDensity = other.WriteUsedDensity;
        NumberFeatureTypesToWrite = other.NumberFeatureTypesToWrite;
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        var clone = new ReportModelDataDM();
        clone.CloneFrom(this);
        return clone;
    }

    ReportModelDataDM IDeepCopyable<ReportModelDataDM>.Clone() => (ReportModelDataDM)Clone();

    public bool Equals(ReportModelDataDM? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return base.Equals(other)
            && WriteAccuracy == other.WriteAccuracy
            && WriteTolerance == other.WriteTolerance
            && WriteUnitSystem == other.WriteUnitSystem
            && WriteNumberOfFeatures == other.WriteNumberOfFeatures
            && WriteFlexibleFeatures == other.WriteFlexibleFeatures
            && WriteFirstNumberFeatureTypes == other.WriteFirstNumberFeatureTypes
            && WriteCrossSections == other.WriteCrossSections
            && WritePattern == other.WritePattern
            && WriteGenericName == other.WriteGenericName
            && WriteSimplifiedRepresentations == other.WriteSimplifiedRepresentations
            && WriteRegenerationFeedback == other.WriteRegenerationFeedback
            && WriteUsedDensity == other.WriteUsedDensity
            && NumberFeatureTypesToWrite == other.NumberFeatureTypesToWrite;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is ReportModelDataDM other && this.Equals(other);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Only the enabled flags are listed, as in ReportFileDataDM.
        List<string> result = [];
        if (this.WriteAccuracy) result.Add(nameof(this.WriteAccuracy));
        if (this.WriteTolerance) result.Add(nameof(this.WriteTolerance));
        if (this.WriteUnitSystem) result.Add(nameof(this.WriteUnitSystem));
        if (this.WriteNumberOfFeatures) result.Add(nameof(this.WriteNumberOfFeatures));
        if (this.WriteFlexibleFeatures) result.Add(nameof(this.WriteFlexibleFeatures));
        if (this.WriteFirstNumberFeatureTypes) result.Add(nameof(this.WriteFirstNumberFeatureTypes));
        if (this.WriteCrossSections) result.Add(nameof(this.WriteCrossSections));
        if (this.WritePattern) result.Add(nameof(this.WritePattern));
        if (this.WriteGenericName) result.Add(nameof(this.WriteGenericName));
        if (this.WriteSimplifiedRepresentations) result.Add(nameof(this.WriteSimplifiedRepresentations));
        if (this.WriteRegenerationFeedback) result.Add(nameof(this.WriteRegenerationFeedback));
        if (this.WriteUsedDensity) result.Add(nameof(this.WriteUsedDensity));

        return base.ToString() + ": " + string.Join(",", result) + " (first " + NumberFeatureTypesToWrite + " feature types)";
    }
}
