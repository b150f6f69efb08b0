/*
 * Converts a legacy reportTablecell XML element into a ReportDrawingTablesTaskDM and wraps it in a
 * ReportDrawingTablesTaskVM. Report options come from flag attributes, and up to 200 numbered
 * cell0, cell1 and cell2 attribute triples are collected into Tables.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.ReportDrawingTablesTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;

using System.Xml;

namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("reportTablecell")]
    sealed class ReportTablecell : BraleNia.Converter.AbsLegacyTask
    {
        protected override ModelProcessor.Tasks.AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, BraleNia.Converter.TaskListConverter.Scope scope, BraleNia.Converter.AbsLegacyTask.TaskParams taskParameters, BraleNia.Converter.IChildrenConverter childrenConverter)
        {
            // ExpandParametersInTableCells is the inverse of asText, so a missing asText turns
            // expansion on. ReportTableCellContents is set to true whatever the element contains.
            ReportDrawingTablesTaskDM reportTablecellTask = new ReportDrawingTablesTaskDM
            {
                ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? "",
                ReportFirstMatchingTableOnly = ConsumeBoolAttribute(taskNode, "onlyfirsttable") ?? false,
                ExpandParametersInTableCells = !(ConsumeBoolAttribute(taskNode, "asText") ?? false),
                RemoveAllLineBreaks = ConsumeBoolAttribute(taskNode, "nolinebreaks") ?? false,
                ReplaceDoubleQuotesByTwoSingleQuotes = ConsumeBoolAttribute(taskNode, "quoterepl") ?? false,
                ReportTableCellContents = true,
                ReportSheetNumber = ConsumeBoolAttribute(taskNode, "ss") ?? false
            };

            // Slots 0 to 199 are checked in order, and a missing slot is skipped rather than
            // ending the loop.
            for (int x = 0; x < 200; x++)
            {
                ModelProcessorControls.DataClasses.RegexValue? t = ConsumeRegexValueAttribute(taskNode, $"cell0_{x}");
                ModelProcessorControls.DataClasses.RegexValue? b = ConsumeRegexValueAttribute(taskNode, $"cell1_{x}");
                ModelProcessorControls.DataClasses.RegexValue? m = ConsumeRegexValueAttribute(taskNode, $"cell2_{x}");

                // A slot is kept if any one of its three cells is present, and each missing cell
                // becomes an empty RegexValue. For example, a slot with only cell1_4 yields an
                // empty first cell, that value, and an empty third cell.
                if (t != null || b != null || m != null)
                {
                    reportTablecellTask.Tables.Add(new RegexValueTriple()
                    {
                        First = t ?? new ModelProcessorControls.DataClasses.RegexValue(),
                        Second = b ?? new ModelProcessorControls.DataClasses.RegexValue(),
                        Third = m ?? new ModelProcessorControls.DataClasses.RegexValue(),
                    });
                }
            }

            return new ReportDrawingTablesTaskVM(reportTablecellTask);
        }
    }
}
