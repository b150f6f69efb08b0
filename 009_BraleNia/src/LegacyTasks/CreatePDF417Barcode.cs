/*
 * Turns a legacy createPDF417Barcode XML element into a PDF417 barcode task view model. Color and
 * error-correction level are mapped from their legacy encodings to enum values. Pixel sizes and
 * symbol name are copied as strings with defaults. The barcode text is rebuilt from indexed value
 * attributes joined by newlines, and two leftover attributes are read and discarded before the
 * view model is returned.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.CreatePDF417BarcodeTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Collections.Generic;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("createPDF417Barcode")]
sealed class CreatePDF417Barcode : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // Color must match one of the listed strings exactly, leading number and space included;
        // an absent or unlisted color falls back to Drawing. eclevel 0 to 8 maps to Level0 to
        // Level8, and anything else, including a missing attribute, gives Auto. When absent,
        // pixelsize defaults to "1.0", pixelslim to "0.0" and symname to "BarCodeSymbol".
        CreatePDF417BarcodeTaskDM node = new()
        {
            Color = ConsumeStringAttribute(taskNode,"color") switch
            {
                "2 PRO_COLOR_DRAWING" => BarcodeColor.Drawing,
                "0 PRO_COLOR_LETTER" => BarcodeColor.Letter,
                "1 PRO_COLOR_HIGHLITE" => BarcodeColor.Highlight,
                "3 PRO_COLOR_BACKGROUND" => BarcodeColor.Background,
                "4 PRO_COLOR_HALF_TONE" => BarcodeColor.HalfTone,
                "5 PRO_COLOR_EDGE_HIGHLIGHT" => BarcodeColor.EdgeHighlight,
                "6 PRO_COLOR_DIMMED" => BarcodeColor.Dimmed,
                "8 PRO_COLOR_ERROR" => BarcodeColor.Error,
                "9 PRO_COLOR_WARNING" => BarcodeColor.Warning,
                "10 PRO_COLOR_SHEETMETAL" => BarcodeColor.SheetMetal,
                "12 PRO_COLOR_CURVE" => BarcodeColor.Curve,
                "18 PRO_COLOR_PRESEL_HIGHLIGHT" => BarcodeColor.PreselectionHighlight,
                "19 PRO_COLOR_SELECTED" => BarcodeColor.Selected,
                "20 PRO_COLOR_SECONDARY_SELECTED" => BarcodeColor.SecondarySelected,
                "21 PRO_COLOR_PREVIEW_GEOM" => BarcodeColor.PreviewGeometry,
                "22 PRO_COLOR_SECONDARY_PREVIEW" => BarcodeColor.SecondaryPreview,
                "23 PRO_COLOR_DATUM" => BarcodeColor.Datum,
                "24 PRO_COLOR_QUILT" => BarcodeColor.Quilt,
                "25 PRO_COLOR_LWW" => BarcodeColor.LineWidth,
                "28 PRO_COLOR_SHADED_EDGE" => BarcodeColor.ShadedEdge,
                "29 PRO_COLOR_SS_HAS_FROZEN_FEAT" => BarcodeColor.FrozenFeature,
                "30 PRO_COLOR_SS_FROZEN_COMPONENT" => BarcodeColor.FrozenComponent,
                "31 PRO_COLOR_SS_FAILED_ITEMS" => BarcodeColor.FailedItems,
                "32 PRO_COLOR_SS_PACKAGED" => BarcodeColor.Packaged,
                "33 PRO_COLOR_SS_RECENT_SEARCH" => BarcodeColor.RecentSearch,
                "34 PRO_COLOR_SS_INTCH_GROUP_MEMBERS" => BarcodeColor.InterchangeGroupMembers,
                "35 PRO_COLOR_SS_REPLACED_COMPS" => BarcodeColor.ReplacedComponents,
                "36 PRO_COLOR_SS_FT_INSTANCES" => BarcodeColor.FamilyTableInstances,
                "37 PRO_COLOR_SS_FT_GENERICS" => BarcodeColor.FamilyTableGenerics,
                "38 PRO_COLOR_SS_HAS_PROPROGRAM" => BarcodeColor.HasProProgram,
                "39 PRO_COLOR_SS_HAS_PROPROGRAM_INPUT" => BarcodeColor.HasProProgramInput,
                "40 PRO_COLOR_SS_DRIVEN_BY_PROPROGRAM" => BarcodeColor.DrivenByProProgram,
                "41 PRO_COLOR_SS_MODULE_NODES" => BarcodeColor.ModuleNodes,
                "42 PRO_COLOR_SS_CURRENT_DESIGN_SOL" => BarcodeColor.CurrentDesignSolution,
                "43 PRO_COLOR_SS_NONCURRENT_DESIGN_SOL" => BarcodeColor.NoncurrentDesignSolution,
                "44 PRO_COLOR_SS_REPRESENTATIVE_DESIGN_SOL" => BarcodeColor.RepresentativeDesignSolution,
                "45 PRO_COLOR_SS_CONF_ASM_NODES" => BarcodeColor.ConfigurableAssemblyNodes,
                "46 PRO_COLOR_SS_CHILD_OF_MODIFIED_IN_DMA" => BarcodeColor.ChildOfModifiedComponent,
                "47 PRO_COLOR_MODCHK_HIGHLIGHT" => BarcodeColor.ModelCheckHighlight,
                "48 PRO_COLOR_MODCHK_PARENT_HIGHLIGHT" => BarcodeColor.ModelCheckParentHighlight,
                "49 PRO_COLOR_SS_UPD_CONTROL_GROUP" => BarcodeColor.UpdateControlGroup,
                "50 PRO_COLOR_SS_CONTAINS_MATHCAD_WORKSHEET" => BarcodeColor.ContainsMathcadWorksheet,
                _ => BarcodeColor.Drawing, // default value
            },
            ErrorCorrectionLevel = ConsumeIntAttribute(taskNode, "eclevel") switch
            {
                0 => PDF417ErrorCorrectionLevel.Level0,
                1 => PDF417ErrorCorrectionLevel.Level1,
                2 => PDF417ErrorCorrectionLevel.Level2,
                3 => PDF417ErrorCorrectionLevel.Level3,
                4 => PDF417ErrorCorrectionLevel.Level4,
                5 => PDF417ErrorCorrectionLevel.Level5,
                6 => PDF417ErrorCorrectionLevel.Level6,
                7 => PDF417ErrorCorrectionLevel.Level7,
                8 => PDF417ErrorCorrectionLevel.Level8,
                _ => PDF417ErrorCorrectionLevel.Auto,
            },
            PixelSize = ConsumeStringAttribute(taskNode, "pixelsize") ?? "1.0",
            PixelSlim = ConsumeStringAttribute(taskNode, "pixelslim") ?? "0.0",
            SymbolName = ConsumeStringAttribute(taskNode, "symname") ?? "BarCodeSymbol"
        };
        // valuec gives how many value indices to try, 200 when missing. A zero or negative count
        // reads none, and absent indices below the count are skipped.
        var c = ConsumeIntAttribute(taskNode, $"valuec") ?? 200;
        {
            List<string> vals = [];
            // Keys have no underscore: value0, value1 and so on.
            for (int i = 0; i < c; ++i) if (ConsumeStringAttribute(taskNode, $"value{i}") is string m)
            {
                vals.Add(m);
            }
            // Unlike the dot-matrix converters, Value is always assigned, so no value lines gives
            // an empty string; value0="A" and value1="B" give "A\nB".
            node.Value = string.Join('\n', vals);
        }
        // valueh and color_int are read, but their results are not used; the color comes only from
        // the color string attribute.
        _ = ConsumeIntAttribute(taskNode, $"valueh"); // throw away
        _ = ConsumeIntAttribute(taskNode, $"color_int"); // throw away              
        return new CreatePDF417BarcodeTaskVM(node);
    }
}
