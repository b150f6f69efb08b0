/*
 * Converts a legacy "editModelParameterFromSymbolText" element into its task view model. The
 * mdltorework code picks the write target, and cell_n is read and dropped. Slots 0 to 199 are then
 * scanned for cell0_i, cell1_i and cell2_i. A row is added when any of the three attributes is
 * found; absent ones become empty values, and the replacement string is wrapped in a RegexValue.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditParameterFromSymbolTextTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

[LegacyTask("editModelParameterFromSymbolText")]
sealed class EditModelParameterFromSymbolText : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList,
        TaskListConverter.Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        var epfstt = new EditParameterFromSymbolTextTaskDM()
        {
            WriteTo =
                AbsLegacyNode.ConsumeIntAttribute(taskNode, "mdltorework") == 1
                    ? WriteSymbolTextTo.Drawing
                    : WriteSymbolTextTo.CurrentDrawingModel,
        };

        // The count is discarded, and the loop always scans the full 200 slots instead.
        AbsLegacyNode.ConsumeIntAttribute(taskNode, "cell_n");
        for (int i = 0; i < 200; i++)
        {
            var parameterRegex = ConsumeRegexValueAttribute(taskNode, $"cell0_{i}");
            var symbolTextRegex = ConsumeRegexValueAttribute(taskNode, $"cell1_{i}");
            var replacementString = ConsumeStringAttribute(taskNode, $"cell2_{i}");

            // Presence rather than emptiness decides here: a row is kept whenever any of the three
            // consume calls returns non-null.
            if (parameterRegex != null || symbolTextRegex != null || replacementString != null)
            {
                epfstt.SymbolTexts.Add(
                    new RegexValueTriple()
                    {
                        First = parameterRegex ?? new RegexValue(),
                        Second = symbolTextRegex ?? new RegexValue(),
                        Third = new RegexValue(replacementString ?? ""),
                    }
                );
            }
        }

        return new EditParameterFromSymbolTextTaskVM(epfstt);
    }
}
