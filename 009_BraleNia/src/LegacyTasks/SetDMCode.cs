/*
 * Converts a legacy setDMCode XML element into a SetDMCodeTaskDM and returns it wrapped in a
 * SetDMCodeTaskVM. The object initializer turns a color string into a BarcodeColor and copies the
 * pixel size and symbol name as strings with defaults. It also joins a numbered series of value
 * attributes into one Value separated by newlines.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetDMCodeTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;

using System;
using System.Collections.Generic;
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("setDMCode")]
    sealed class SetDMCode : BraleNia.Converter.AbsLegacyTask
    {
        /// <summary>
        /// Only taskNode is read; the other parameters have no effect on the result.
        /// </summary>
        protected override ModelProcessor.Tasks.AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, BraleNia.Converter.TaskListConverter.Scope scope, BraleNia.Converter.AbsLegacyTask.TaskParams taskParameters, BraleNia.Converter.IChildrenConverter childrenConverter)
        {
            // Colors match only on the exact whole string, including the number prefix and the
            // single space. A missing color, a bare name such as PRO_COLOR_LETTER, or any code not
            // listed falls back to Drawing, the same result as "2 PRO_COLOR_DRAWING". PixelSize
            // stays as text and defaults to "1.0", and SymbolName defaults to "BarCodeSymbol".
            SetDMCodeTaskDM setDMCodeTask = new SetDMCodeTaskDM
            {
                Color = ConsumeStringAttribute(taskNode, "color") switch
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
                    _ => BarcodeColor.Drawing,
                },
                PixelSize = ConsumeStringAttribute(taskNode, "pixelsize") ?? "1.0",
                SymbolName = ConsumeStringAttribute(taskNode, "symname") ?? "BarCodeSymbol",
                Value = new Func<string>(() =>
                {
                    // The lambda runs at once inside the initializer, so Value holds the finished
                    // string when the task is built, not a function to be called later.
                    List<string> valueList = new();

                    // valuec sets how many numbered slots are read, starting at value0, and
                    // without it 200 slots are read. Slots at or past the count are never read, so
                    // valuec=2 ignores value2. A count of zero or less reads no slots and leaves
                    // Value empty.
                    for (int x = 0, valueValueC = ConsumeIntAttribute(taskNode, "valuec") ?? 200; x < valueValueC; x++)
                    {
                        string? v = ConsumeStringAttribute(taskNode, $"value{x}");

                        // Missing slots are skipped instead of becoming blank lines. For example,
                        // valuec=3 with only value0="A" and value2="C" gives a Value of "A\nC".
                        if (v != null) valueList.Add(v);
                    }

                    // The values are joined with a bare line feed and no trailing separator, so a
                    // single value is stored unchanged.
                    return String.Join('\n', valueList);
                }).Invoke()
            };

            int? valueH = ConsumeIntAttribute(taskNode, "valueh");
            int? colorInt = ConsumeIntAttribute(taskNode, "color_int");

            return new SetDMCodeTaskVM(setDMCodeTask);
        }
    }
}
