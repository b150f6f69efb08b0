/*
 * Export task settings for 2D PDF output, serialized as "PDF2DExporterTask" and defaulting to a
 * drawing-only Creo scope. Seven enum settings sit next to the base export state. CloneFrom and
 * Equals each handle the base first, then those seven fields. ToString puts the base text directly
 * before a comma-separated list of the values.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.Export2DPDFTask;

[GTXmlType("PDF2DExporterTask")]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(Export2DPDFTaskVM))]
[TitleKey("Tasks_2DPDFExporterTask_Title")]
[DescriptionKey("Tasks_2DPDFExporterTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_Export2DPDF")]
[Since(2024, 4, 17)]
public sealed class Export2DPDFTaskDM : AbsExportTaskDM, IEquatable<Export2DPDFTaskDM>, IDeepCopyable<Export2DPDFTaskDM>
{
    /// <summary>
    /// Wraps a one-element array so the scope starts with a single Drawing entry.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(new[] { CreoModelKind.Drawing }
        .Select(kind => new CreoModelTypes(kind)));

    /// <summary>
    /// DPI, FontStrokeMode and Layer have explicit defaults; the other enum settings start at their
    /// type's zero value.
    /// </summary>
    [field: GTXmlField("Dpi")]
    public DPI DPI { get; set; } = DPI.DPI_200;
    [field: GTXmlField("StrokeMode")]
    public FontStrokeMode FontStrokeMode { get; set; } = FontStrokeMode.UseTypeFont;
    [field: GTXmlField("ColorDepth")]
    public PDFColorDepth ColorDepth { get; set; }
    [field: GTXmlField("LineCap")]
    public LineCap LineCap { get; set; }
    [field: GTXmlField("LineJoin")]
    public LineJoin LineJoin { get; set; }
    [field: GTXmlField("Layer")]
    public Layer Layer { get; set; } = Layer.Visible;
    [field: GTXmlField("PDFExportFormat")]
    public PDFExportFormat PDFExportOption { get; set; }

    /// <summary>
    /// Passes ExportMode.FromSettings to the base; Export3MFTaskDM passes FromProfile instead.
    /// </summary>
    public Export2DPDFTaskDM() : base(ExportMode.FromSettings)
    {
    }

    public bool Equals(Export2DPDFTaskDM? other)
    {
        // The field comparisons run only when other is non-null and the base state matches, so the
        // null-forgiving accesses below are safe.
        var result = other != null && base.Equals(other);
        if (result)
        {
            result = result &&
                DPI.Equals(other.DPI) &&
                FontStrokeMode.Equals(other.FontStrokeMode) &&
                ColorDepth.Equals(other.ColorDepth) &&
                LineCap.Equals(other.LineCap) &&
                LineJoin.Equals(other.LineJoin) &&
                Layer.Equals(other.Layer) &&
                PDFExportOption.Equals(other.PDFExportOption);
        }
        return result;
    }

    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return obj is Export2DPDFTaskDM other && Equals(other);
    }

    /// <summary>
    /// Covariant return lets callers get Export2DPDFTaskDM without a cast.
    /// </summary>
    public override Export2DPDFTaskDM Clone()
    {
        var clone = new Export2DPDFTaskDM();
        clone.CloneFrom(this);

        return clone;
    }

    public override void CloneFrom(object instance)
    {
        var dm = (Export2DPDFTaskDM)instance;
        // The base state is copied first, then the seven PDF settings; for enums plain assignment
        // is a full copy.
        base.CloneFrom(dm);

        DPI = dm.DPI;
        FontStrokeMode = dm.FontStrokeMode;
        ColorDepth = dm.ColorDepth;
        LineCap = dm.LineCap;
        LineJoin = dm.LineJoin;
        Layer = dm.Layer;
        PDFExportOption = dm.PDFExportOption;
    }

    public override string ToString()
    {
        // Joined with no separator, so if the base text is "T", the result begins "TDPI: DPI_200,
        // FontStrokeMode: UseTypeFont, …".
        string[] items =
        {
            base.ToString(),
            $"DPI: {DPI}, " +
            $"FontStrokeMode: {FontStrokeMode}, " +
            $"ColorDepth: {ColorDepth}, " +
            $"LineCap: {LineCap}, " +
            $"LineJoin: {LineJoin}, " +
            $"Layer:{Layer}, " +
            $"PDFExportOption: {PDFExportOption}",
        };
        return string.Join("", items);
    }
}
