/*
 * Exposes the two rescale factors of a RescaleFeaturePositionsTaskDM as strings, reading them from
 * the data model and writing them through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.RescaleFeaturePositionsTask;

/// <summary>
/// View model for <see cref="RescaleFeaturePositionsTaskDM"/>.
/// </summary>
[SettingsView(typeof(RescaleFeaturePositionsTaskView))]
public sealed class RescaleFeaturePositionsTaskVM : AbsTaskVM {
    private readonly RescaleFeaturePositionsTaskDM _dataModel;

    public RescaleFeaturePositionsTaskVM(RescaleFeaturePositionsTaskDM dm) : base(dm) {
        _dataModel = dm;
    }

    /// <summary>
    /// The factor is kept as text here; this class does no parsing or range check.
    /// </summary>
    public string Facmin {
        get => _dataModel.Facmin;
        set => SetDmProperty(val => _dataModel.Facmin = val, Facmin, value);
    }

    public string Facmax {
        get => _dataModel.Facmax;
        set => SetDmProperty(val => _dataModel.Facmax = val, Facmax, value);
    }
}
