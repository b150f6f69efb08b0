/*
 * Exposes the STL export options of its data model to the settings view. Every property reads
 * straight from the model. Every setter passes SetDmProperty from the base class a callback that
 * writes the model, along with the current value and the new value. Chord height, angle control
 * and step size stay strings, as the model holds them, so no number parsing happens in this layer.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls;

namespace ModelProcessor.Tasks.ExportSTLTask;

/// <summary>
/// The ViewModel for ExportSTLTask
/// </summary>
[SettingsView(typeof(ExportSTLTaskView))]
public sealed class ExportSTLTaskVM : AbsExportTaskVM
{
    public ExportSTLTaskVM(ExportSTLTaskDM dm) : base(dm)
    {
    }

    /// <summary>
    /// Casts the base model to ExportSTLTaskDM, the only type the constructor accepts.
    /// </summary>
    private ExportSTLTaskDM Dm => (ExportSTLTaskDM)base.Dm;

    public STLOutputMode OutputMode
    {
        get => Dm.OutputMode;
        set => SetDmProperty((val) => { Dm.OutputMode = val; }, OutputMode, value);
    }
    public bool AllowNegativeValues
    {
        get => Dm.AllowNegativeValues;
        set => SetDmProperty((val) => { Dm.AllowNegativeValues = val; }, AllowNegativeValues, value);
    }
    public string MaxChordHeight
    {
        get => Dm.MaxChordHeight;
        set => SetDmProperty((val) => { Dm.MaxChordHeight = val; }, MaxChordHeight, value);
    }

    public string AngleControl
    {
        get => Dm.AngleControl;
        set => SetDmProperty((val) => { Dm.AngleControl = val; }, AngleControl, value);
    }

    public string StepSize
    {
        get => Dm.StepSize;
        set => SetDmProperty((val) => { Dm.StepSize = val; }, StepSize, value);
    }

    public bool AdjustStepSize
    {
        get => Dm.AdjustStepSize;
        set => SetDmProperty((val) => { Dm.AdjustStepSize = val; }, AdjustStepSize, value);
    }

    public bool ProportionalChordHeight
    {
        get => Dm.ProportionalChordHeight;
        set => SetDmProperty((val) => { Dm.ProportionalChordHeight = val; }, ProportionalChordHeight, value);
    }

    public bool ProportionalStepSize
    {
        get => Dm.ProportionalStepSize;
        set => SetDmProperty((val) => { Dm.ProportionalStepSize = val; }, ProportionalStepSize, value);
    }
}
