/*
 * Settings view model that exposes the seven PDF settings of an Export2DPDFTaskDM to its view.
 * Each getter reads the model directly, and each setter sends a setter lambda, the current value
 * and the new value to the base helper SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.Export2DPDFTask;

[SettingsView(typeof(Export2DPDFTaskView))]
public sealed class Export2DPDFTaskVM : AbsExportTaskVM
{
    /// <summary>
    /// Kept as the concrete type so the typed PDF properties can be reached without casting the
    /// base's model.
    /// </summary>
    private Export2DPDFTaskDM _dm;

    public Export2DPDFTaskVM(Export2DPDFTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public DPI DPI
    {
        get => _dm.DPI;
        // The current value is read through the getter before the lambda writes the new value into
        // the model.
        set => SetDmProperty(val => _dm.DPI = val, DPI, value);
    }
    public FontStrokeMode FontStrokeMode
    {
        get => _dm.FontStrokeMode;
        set => SetDmProperty(val => _dm.FontStrokeMode = val, FontStrokeMode, value);
    }
    public PDFColorDepth ColorDepth
    {
        get => _dm.ColorDepth;
        set => SetDmProperty(val => _dm.ColorDepth = val, ColorDepth, value);
    }
    public Layer Layer
    {
        get => _dm.Layer;
        set => SetDmProperty(val => _dm.Layer = val, Layer, value);
    }
    public LineCap LineCap
    {
        get => _dm.LineCap;
        set => SetDmProperty(val => _dm.LineCap = val, LineCap, value);
    }
    public LineJoin LineJoin
    {
        get => _dm.LineJoin;
        set => SetDmProperty(val => _dm.LineJoin = val, LineJoin, value);
    }
    public PDFExportFormat PDFExportOption
    {
        get => _dm.PDFExportOption;
        set => SetDmProperty(val => _dm.PDFExportOption = val, PDFExportOption, value);
    }
}
