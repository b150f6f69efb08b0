/*
 * Turns one legacy setQRCode XML element into a SetQRCodeTaskVM. It reads the element's attributes
 * one at a time and maps each legacy string or number onto the matching enum or property of a
 * single SetQRCodeTaskDM. A default fills in whenever an attribute is absent or not recognised.
 * The numbered value attributes are gathered into one newline-separated text, and the finished
 * data model is wrapped in the view model that is returned.
 */
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetQRCodeTask;
using ModelProcessor.Tasks.TaskGroup;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

#nullable enable
namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("setQRCode")]
    internal sealed class SetQRCode : BraleNia.Converter.AbsLegacyTask
    {
        protected override ModelProcessor.Tasks.AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            SetQRCodeTaskDM setQRCodeTaskDM = new SetQRCodeTaskDM();
            // A null result, like any text not listed below, falls to the default case.
            string? colorName = ConsumeStringAttribute(taskNode, "color");
            BarcodeColor barcodeColor;
            // Matching is exact and case-sensitive on the whole text, leading number included, so
            // "8 PRO_COLOR_ERROR" gives Error, while "PRO_COLOR_ERROR" alone or "8
            // pro_color_error" falls to the default.
            switch (colorName)
            {
                case "2 PRO_COLOR_DRAWING": barcodeColor = BarcodeColor.Drawing; break;
                case "0 PRO_COLOR_LETTER": barcodeColor = BarcodeColor.Letter; break;
                case "1 PRO_COLOR_HIGHLITE": barcodeColor = BarcodeColor.Highlight; break;
                case "3 PRO_COLOR_BACKGROUND": barcodeColor = BarcodeColor.Background; break;
                case "4 PRO_COLOR_HALF_TONE": barcodeColor = BarcodeColor.HalfTone; break;
                case "5 PRO_COLOR_EDGE_HIGHLIGHT": barcodeColor = BarcodeColor.EdgeHighlight; break;
                case "6 PRO_COLOR_DIMMED": barcodeColor = BarcodeColor.Dimmed; break;
                case "8 PRO_COLOR_ERROR": barcodeColor = BarcodeColor.Error; break;
                case "9 PRO_COLOR_WARNING": barcodeColor = BarcodeColor.Warning; break;
                case "10 PRO_COLOR_SHEETMETAL": barcodeColor = BarcodeColor.SheetMetal; break;
                case "12 PRO_COLOR_CURVE": barcodeColor = BarcodeColor.Curve; break;
                case "18 PRO_COLOR_PRESEL_HIGHLIGHT": barcodeColor = BarcodeColor.PreselectionHighlight; break;
                case "19 PRO_COLOR_SELECTED": barcodeColor = BarcodeColor.Selected; break;
                case "20 PRO_COLOR_SECONDARY_SELECTED": barcodeColor = BarcodeColor.SecondarySelected; break;
                case "21 PRO_COLOR_PREVIEW_GEOM": barcodeColor = BarcodeColor.PreviewGeometry; break;
                case "22 PRO_COLOR_SECONDARY_PREVIEW": barcodeColor = BarcodeColor.SecondaryPreview; break;
                case "23 PRO_COLOR_DATUM": barcodeColor = BarcodeColor.Datum; break;
                case "24 PRO_COLOR_QUILT": barcodeColor = BarcodeColor.Quilt; break;
                case "25 PRO_COLOR_LWW": barcodeColor = BarcodeColor.LineWidth; break;
                case "28 PRO_COLOR_SHADED_EDGE": barcodeColor = BarcodeColor.ShadedEdge; break;
                case "29 PRO_COLOR_SS_HAS_FROZEN_FEAT": barcodeColor = BarcodeColor.FrozenFeature; break;
                case "30 PRO_COLOR_SS_FROZEN_COMPONENT": barcodeColor = BarcodeColor.FrozenComponent; break;
                case "31 PRO_COLOR_SS_FAILED_ITEMS": barcodeColor = BarcodeColor.FailedItems; break;
                case "32 PRO_COLOR_SS_PACKAGED": barcodeColor = BarcodeColor.Packaged; break;
                case "33 PRO_COLOR_SS_RECENT_SEARCH": barcodeColor = BarcodeColor.RecentSearch; break;
                case "34 PRO_COLOR_SS_INTCH_GROUP_MEMBERS": barcodeColor = BarcodeColor.InterchangeGroupMembers; break;
                case "35 PRO_COLOR_SS_REPLACED_COMPS": barcodeColor = BarcodeColor.ReplacedComponents; break;
                case "36 PRO_COLOR_SS_FT_INSTANCES": barcodeColor = BarcodeColor.FamilyTableInstances; break;
                case "37 PRO_COLOR_SS_FT_GENERICS": barcodeColor = BarcodeColor.FamilyTableGenerics; break;
                case "38 PRO_COLOR_SS_HAS_PROPROGRAM": barcodeColor = BarcodeColor.HasProProgram; break;
                case "39 PRO_COLOR_SS_HAS_PROPROGRAM_INPUT": barcodeColor = BarcodeColor.HasProProgramInput; break;
                case "40 PRO_COLOR_SS_DRIVEN_BY_PROPROGRAM": barcodeColor = BarcodeColor.DrivenByProProgram; break;
                case "41 PRO_COLOR_SS_MODULE_NODES": barcodeColor = BarcodeColor.ModuleNodes; break;
                case "42 PRO_COLOR_SS_CURRENT_DESIGN_SOL": barcodeColor = BarcodeColor.CurrentDesignSolution; break;
                case "43 PRO_COLOR_SS_NONCURRENT_DESIGN_SOL": barcodeColor = BarcodeColor.NoncurrentDesignSolution; break;
                case "44 PRO_COLOR_SS_REPRESENTATIVE_DESIGN_SOL": barcodeColor = BarcodeColor.RepresentativeDesignSolution; break;
                case "45 PRO_COLOR_SS_CONF_ASM_NODES": barcodeColor = BarcodeColor.ConfigurableAssemblyNodes; break;
                case "46 PRO_COLOR_SS_CHILD_OF_MODIFIED_IN_DMA": barcodeColor = BarcodeColor.ChildOfModifiedComponent; break;
                case "47 PRO_COLOR_MODCHK_HIGHLIGHT": barcodeColor = BarcodeColor.ModelCheckHighlight; break;
                case "48 PRO_COLOR_MODCHK_PARENT_HIGHLIGHT": barcodeColor = BarcodeColor.ModelCheckParentHighlight; break;
                case "49 PRO_COLOR_SS_UPD_CONTROL_GROUP": barcodeColor = BarcodeColor.UpdateControlGroup; break;
                case "50 PRO_COLOR_SS_CONTAINS_MATHCAD_WORKSHEET": barcodeColor = BarcodeColor.ContainsMathcadWorksheet; break;
                // A missing or unknown colour gives Drawing, the same result as an explicit "2
                // PRO_COLOR_DRAWING", so the converted task cannot tell the two apart.
                default: barcodeColor = BarcodeColor.Drawing; break;
            }
            setQRCodeTaskDM.Color = barcodeColor;
            SetQRCodeTaskDM setQRCodeTaskDM2 = setQRCodeTaskDM;
            // A null result, or any number outside 0 to 3, falls to the default case below.
            int? num = AbsLegacyNode.ConsumeIntAttribute(taskNode, "eclevel");
            QRCodeErrorCorrectionLevel errorCorrectionLevel;
            // The legacy numbers are not in order of strength. 0 maps to Medium, 1 to Low, 2 to
            // Quartile and 3 to High.
            switch (num)
            {
                case 0: errorCorrectionLevel = QRCodeErrorCorrectionLevel.Medium; break;
                case 1: errorCorrectionLevel = QRCodeErrorCorrectionLevel.Low; break;
                case 2: errorCorrectionLevel = QRCodeErrorCorrectionLevel.Quartile; break;
                case 3: errorCorrectionLevel = QRCodeErrorCorrectionLevel.High; break;
                // Null or an out-of-range number such as 7 gives Medium, the same as legacy 0.
                default: errorCorrectionLevel = QRCodeErrorCorrectionLevel.Medium; break;
            }
            setQRCodeTaskDM2.ErrorCorrectionLevel = errorCorrectionLevel;
            // The pixel size stays text and is neither parsed nor range-checked here; a missing
            // attribute gives "1.0".
            setQRCodeTaskDM.PixelSize = (ConsumeStringAttribute(taskNode, "pixelsize") ?? "1.0");
            // A missing symname gives "BarCodeSymbol".
            setQRCodeTaskDM.SymbolName = (ConsumeStringAttribute(taskNode, "symname") ?? "BarCodeSymbol");
            // Only a missing casesensitive attribute defaults to true; an explicit false is kept.
            setQRCodeTaskDM.CaseSensitive = (AbsLegacyNode.ConsumeBoolAttribute(taskNode, "casesensitive") ?? true);
            SetQRCodeTaskDM setQRCodeTaskDM3 = setQRCodeTaskDM;
            num = AbsLegacyNode.ConsumeIntAttribute(taskNode, "encoding");
            QRCodeEncoding encoding;
            switch (num)
            {
                case 0: encoding = QRCodeEncoding.Numeric; break;
                case 1: encoding = QRCodeEncoding.Alphanumeric; break;
                case 2: encoding = QRCodeEncoding.EightBit; break;
                case 3: encoding = QRCodeEncoding.Kanji; break;
                case 4: encoding = QRCodeEncoding.Eci; break;
                case 5: encoding = QRCodeEncoding.Fnc1FirstPosition; break;
                // A missing or unknown encoding gives EightBit, not Numeric. Only an explicit 0
                // yields Numeric.
                default: encoding = QRCodeEncoding.EightBit; break;
            }
            setQRCodeTaskDM3.Encoding = encoding;
            SetQRCodeTaskDM setQRCodeTaskDM4 = setQRCodeTaskDM;
            // Collects the value texts that are present, in ascending index order.
            List<string> list = new List<string>();
            num = AbsLegacyNode.ConsumeIntAttribute(taskNode, "valuec");
            // The count decides which numbered slots are scanned, value0 up to value(count-1);
            // without valuec, 200 slots are tried. A zero or negative count scans nothing and
            // leaves Value empty.
            int valueCount = num.GetValueOrDefault(200);
            int index = 0;
            while (true)
            {
                // The loop ends only through this return, once every slot below the count has been
                // tried; slots at or past the count, such as value5 when valuec is 3, are never
                // read.
                if (index >= valueCount)
                {
                    // Example: valuec 3 with value0 "A", no value1 and value2 "C" joins to "A\nC";
                    // an empty list joins to an empty string.
                    setQRCodeTaskDM4.Value = string.Join('\n', list);
                    AbsLegacyNode.ConsumeIntAttribute(taskNode, "valueh");
                    AbsLegacyNode.ConsumeIntAttribute(taskNode, "color_int");
                    // The view model wraps the data model that was filled in above.
                    return new SetQRCodeTaskVM(setQRCodeTaskDM);
                }
                string? text = ConsumeStringAttribute(taskNode, $"value{index}");
                // Absent slots are skipped rather than kept as blank lines, so gaps in the
                // numbering close up; a present but empty value still adds an empty line.
                if (text != null)
                {
                    list.Add(text);
                }
                index++;
            }
        }
    }
}
