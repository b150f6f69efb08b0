using ModelProcessor.Tasks;
using ModelProcessor.Tasks.CreatePDF417BarcodeTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using BraleNia.Converter.TaskListConverter;
using System.Collections.Generic;
using System.Xml;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts a legacy "createPDF417Barcode" element, mapping colour text and error-correction number
/// onto enums.
/// </summary>
[LegacyTask("createPDF417Barcode")]
sealed class CreatePDF417Barcode : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        CreatePDF417BarcodeTaskDM node = new()
        {
            Color = ConsumeStringAttribute(taskNode,"color") switch
            {
                "2 PRO_COLOR_DRAWING" => BarcodeColor.PRO_COLOR_DRAWING,
                "0 PRO_COLOR_LETTER" => BarcodeColor.PRO_COLOR_LETTER,
                "1 PRO_COLOR_HIGHLITE" => BarcodeColor.PRO_COLOR_HIGHLITE,
                "3 PRO_COLOR_BACKGROUND" => BarcodeColor.PRO_COLOR_BACKGROUND,
                "4 PRO_COLOR_HALF_TONE" => BarcodeColor.PRO_COLOR_HALF_TONE,
                "5 PRO_COLOR_EDGE_HIGHLIGHT" => BarcodeColor.PRO_COLOR_EDGE_HIGHLIGHT,
                "6 PRO_COLOR_DIMMED" => BarcodeColor.PRO_COLOR_DIMMED,
                "8 PRO_COLOR_ERROR" => BarcodeColor.PRO_COLOR_ERROR,
                "9 PRO_COLOR_WARNING" => BarcodeColor.PRO_COLOR_WARNING,
                "10 PRO_COLOR_SHEETMETAL" => BarcodeColor.PRO_COLOR_SHEETMETAL,
                "12 PRO_COLOR_CURVE" => BarcodeColor.PRO_COLOR_CURVE,
                "18 PRO_COLOR_PRESEL_HIGHLIGHT" => BarcodeColor.PRO_COLOR_PRESEL_HIGHLIGHT,
                "19 PRO_COLOR_SELECTED" => BarcodeColor.PRO_COLOR_SELECTED,
                "20 PRO_COLOR_SECONDARY_SELECTED" => BarcodeColor.PRO_COLOR_SECONDARY_SELECTED,
                "21 PRO_COLOR_PREVIEW_GEOM" => BarcodeColor.PRO_COLOR_PREVIEW_GEOM,
                "22 PRO_COLOR_SECONDARY_PREVIEW" => BarcodeColor.PRO_COLOR_SECONDARY_PREVIEW,
                "23 PRO_COLOR_DATUM" => BarcodeColor.PRO_COLOR_DATUM,
                "24 PRO_COLOR_QUILT" => BarcodeColor.PRO_COLOR_QUILT,
                "25 PRO_COLOR_LWW" => BarcodeColor.PRO_COLOR_LWW,
                "28 PRO_COLOR_SHADED_EDGE" => BarcodeColor.PRO_COLOR_SHADED_EDGE,
                "29 PRO_COLOR_SS_HAS_FROZEN_FEAT" => BarcodeColor.PRO_COLOR_SS_HAS_FROZEN_FEAT,
                "30 PRO_COLOR_SS_FROZEN_COMPONENT" => BarcodeColor.PRO_COLOR_SS_FROZEN_COMPONENT,
                "31 PRO_COLOR_SS_FAILED_ITEMS" => BarcodeColor.PRO_COLOR_SS_FAILED_ITEMS,
                "32 PRO_COLOR_SS_PACKAGED" => BarcodeColor.PRO_COLOR_SS_PACKAGED,
                "33 PRO_COLOR_SS_RECENT_SEARCH" => BarcodeColor.PRO_COLOR_SS_RECENT_SEARCH,
                "34 PRO_COLOR_SS_INTCH_GROUP_MEMBERS" => BarcodeColor.PRO_COLOR_SS_INTCH_GROUP_MEMBERS,
                "35 PRO_COLOR_SS_REPLACED_COMPS" => BarcodeColor.PRO_COLOR_SS_REPLACED_COMPS,
                "36 PRO_COLOR_SS_FT_INSTANCES" => BarcodeColor.PRO_COLOR_SS_FT_INSTANCES,
                "37 PRO_COLOR_SS_FT_GENERICS" => BarcodeColor.PRO_COLOR_SS_FT_GENERICS,
                "38 PRO_COLOR_SS_HAS_PROPROGRAM" => BarcodeColor.PRO_COLOR_SS_HAS_PROPROGRAM,
                "39 PRO_COLOR_SS_HAS_PROPROGRAM_INPUT" => BarcodeColor.PRO_COLOR_SS_HAS_PROPROGRAM_INPUT,
                "40 PRO_COLOR_SS_DRIVEN_BY_PROPROGRAM" => BarcodeColor.PRO_COLOR_SS_DRIVEN_BY_PROPROGRAM,
                "41 PRO_COLOR_SS_MODULE_NODES" => BarcodeColor.PRO_COLOR_SS_MODULE_NODES,
                "42 PRO_COLOR_SS_CURRENT_DESIGN_SOL" => BarcodeColor.PRO_COLOR_SS_CURRENT_DESIGN_SOL,
                "43 PRO_COLOR_SS_NONCURRENT_DESIGN_SOL" => BarcodeColor.PRO_COLOR_SS_NONCURRENT_DESIGN_SOL,
                "44 PRO_COLOR_SS_REPRESENTATIVE_DESIGN_SOL" => BarcodeColor.PRO_COLOR_SS_REPRESENTATIVE_DESIGN_SOL,
                "45 PRO_COLOR_SS_CONF_ASM_NODES" => BarcodeColor.PRO_COLOR_SS_CONF_ASM_NODES,
                "46 PRO_COLOR_SS_CHILD_OF_MODIFIED_IN_DMA" => BarcodeColor.PRO_COLOR_SS_CHILD_OF_MODIFIED_IN_DMA,
                "47 PRO_COLOR_MODCHK_HIGHLIGHT" => BarcodeColor.PRO_COLOR_MODCHK_HIGHLIGHT,
                "48 PRO_COLOR_MODCHK_PARENT_HIGHLIGHT" => BarcodeColor.PRO_COLOR_MODCHK_PARENT_HIGHLIGHT,
                "49 PRO_COLOR_SS_UPD_CONTROL_GROUP" => BarcodeColor.PRO_COLOR_SS_UPD_CONTROL_GROUP,
                "50 PRO_COLOR_SS_CONTAINS_MATHCAD_WORKSHEET" => BarcodeColor.PRO_COLOR_SS_CONTAINS_MATHCAD_WORKSHEET,
                _ => BarcodeColor.PRO_COLOR_DRAWING, // default value
            },
            ErrorCorrectionLevel = ConsumeIntAttribute(taskNode, "eclevel") switch
            {
                0 => PDF417ErrorCorrectionLevel.HIDE,
                1 => PDF417ErrorCorrectionLevel.LEVEL_1,
                2 => PDF417ErrorCorrectionLevel.LEVEL_2,
                3 => PDF417ErrorCorrectionLevel.LEVEL_3,
                4 => PDF417ErrorCorrectionLevel.LEVEL_4,
                5 => PDF417ErrorCorrectionLevel.LEVEL_5,
                6 => PDF417ErrorCorrectionLevel.LEVEL_6,
                7 => PDF417ErrorCorrectionLevel.LEVEL_7,
                8 => PDF417ErrorCorrectionLevel.LEVEL_8,
                _ => PDF417ErrorCorrectionLevel.USER_DEFINED,
            },
            PixelSize = ConsumeStringAttribute(taskNode, "pixelsize") ?? "1.0",
            PixelSlim = ConsumeStringAttribute(taskNode, "pixelslim") ?? "0.0",
            SymbolName = ConsumeStringAttribute(taskNode, "symname") ?? "BarCodeSymbol"
        };
        // When valuec is absent, indexes 0 to 199 are probed; missing indexes are skipped.
        var c = ConsumeIntAttribute(taskNode, $"valuec") ?? 200;
        {
            List<string> vals = [];
            for (int i = 0; i < c; ++i) if (ConsumeStringAttribute(taskNode, $"value{i}") is string m)
            {
                vals.Add(m);
            }
            // Unlike the dot-matrix converters, Value is always assigned, becoming an empty string
            // when no value lines exist.
            node.Value = string.Join('\n', vals);
        }
        _ = ConsumeIntAttribute(taskNode, $"valueh"); // throw away
        // Consumed only to mark them used; colour comes from the text attribute instead.
        _ = ConsumeIntAttribute(taskNode, $"color_int"); // throw away              
        return new CreatePDF417BarcodeTaskVM(node);
    }
}
