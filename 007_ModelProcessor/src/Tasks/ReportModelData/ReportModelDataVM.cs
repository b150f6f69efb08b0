/*
 * Binds the ReportModelDataDM flags and the feature-type count to the report settings view. Each
 * property reads the data model passed to the constructor, which the base view model also
 * receives. Each setter writes the model only through SetDmProperty, passing a writing lambda, the
 * current value, the new value and the property name given through nameof. No value is stored
 * here, so the data model stays the single source of these settings.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportModelData;

/// <summary>
/// View Model for <see cref="ReportModelDataView"/>.
/// </summary>
[SettingsView(typeof(ReportModelDataView))]
public sealed class ReportModelDataVM : AbsReportTaskVM
{
    private readonly ReportModelDataDM dm;

    public ReportModelDataVM(ReportModelDataDM dm) : base(dm)
    {
        this.dm = dm;
    }

    /// <summary>
    /// The twelve Boolean properties mirror the data model's Write flags one to one, in the same
    /// order.
    /// </summary>
    public bool WriteAccuracy
    {
        get => dm.WriteAccuracy;
        // Each setter passes its own property name through nameof, so renaming a property keeps
        // that argument in step.
        set => SetDmProperty(val => dm.WriteAccuracy = val, WriteAccuracy, value, nameof(WriteAccuracy));
    }

    public bool WriteTolerance
    {
        get => dm.WriteTolerance;
        set => SetDmProperty(val => dm.WriteTolerance = val, WriteTolerance, value, nameof(WriteTolerance));
    }

    public bool WriteUnitSystem
    {
        get => dm.WriteUnitSystem;
        set => SetDmProperty(val => dm.WriteUnitSystem = val, WriteUnitSystem, value, nameof(WriteUnitSystem));
    }

    public bool WriteNumberOfFeatures
    {
        get => dm.WriteNumberOfFeatures;
        set => SetDmProperty(val => dm.WriteNumberOfFeatures = val, WriteNumberOfFeatures, value, nameof(WriteNumberOfFeatures));
    }

    public bool WriteFlexibleFeatures
    {
        get => dm.WriteFlexibleFeatures;
        set => SetDmProperty(val => dm.WriteFlexibleFeatures = val, WriteFlexibleFeatures, value, nameof(WriteFlexibleFeatures));
    }

    public bool WriteFirstNumberFeatureTypes
    {
        get => dm.WriteFirstNumberFeatureTypes;
        set => SetDmProperty(val => dm.WriteFirstNumberFeatureTypes = val, WriteFirstNumberFeatureTypes, value, nameof(WriteFirstNumberFeatureTypes));
    }

    public bool WriteCrossSections
    {
        get => dm.WriteCrossSections;
        set => SetDmProperty(val => dm.WriteCrossSections = val, WriteCrossSections, value, nameof(WriteCrossSections));
    }

    public bool WritePattern
    {
        get => dm.WritePattern;
        set => SetDmProperty(val => dm.WritePattern = val, WritePattern, value, nameof(WritePattern));
    }

    public bool WriteGenericName
    {
        get => dm.WriteGenericName;
        set => SetDmProperty(val => dm.WriteGenericName = val, WriteGenericName, value, nameof(WriteGenericName));
    }

    public bool WriteSimplifiedRepresentations
    {
        get => dm.WriteSimplifiedRepresentations;
        set => SetDmProperty(val => dm.WriteSimplifiedRepresentations = val, WriteSimplifiedRepresentations, value, nameof(WriteSimplifiedRepresentations));
    }

    public bool WriteRegenerationFeedback
    {
        get => dm.WriteRegenerationFeedback;
        set => SetDmProperty(val => dm.WriteRegenerationFeedback = val, WriteRegenerationFeedback, value, nameof(WriteRegenerationFeedback));
    }

    public bool WriteUsedDensity
    {
        get => dm.WriteUsedDensity;
        set => SetDmProperty(val => dm.WriteUsedDensity = val, WriteUsedDensity, value, nameof(WriteUsedDensity));
    }

    /// <summary>
    /// Bound as text. The data model starts it at "0", and no parsing happens here, so any typed
    /// string reaches the model unchanged.
    /// </summary>
    public string NumberFeatureTypesToWrite
    {
        get => dm.NumberFeatureTypesToWrite;
        set => SetDmProperty(val => dm.NumberFeatureTypesToWrite = val, NumberFeatureTypesToWrite, value, nameof(NumberFeatureTypesToWrite));
    }
}
