/*
 * Converts a legacy "editModelParameterFromTablecell" element into a task that writes parameters
 * from table cells. The write target and the current-sheet flag are read first. Then cell_n,
 * defaulting to 100, bounds a loop over cell0_i, cell1_i and cell2_i. The first two values pass
 * through ConvertTablePositionSpecifier with "::" and ":" respectively before being stored, while
 * the third is kept as read. Rows whose three values are all empty are skipped.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditParameterFromTableCellTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("editModelParameterFromTablecell")]
sealed class EditModelParameterFromTableCell : AbsLegacyTask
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
        var epfttcdm = new EditParameterFromTableCellTaskDM()
        {
            WriteTo =
                AbsLegacyNode.ConsumeIntAttribute(taskNode, "mdltorework") switch
                {
                    1 => WriteParameterTo.CurrentDrawingModel,
                    2 => WriteParameterTo.Drawing,
                    _ => WriteParameterTo.Drawing,
                },
            SearchCurrentSheetOnly =
                AbsLegacyNode.ConsumeBoolAttribute(taskNode, "onlyOnCurrentSheet") ?? false,
        };

        // The loop bound comes from the file rather than a fixed 200. A zero or negative count
        // yields no rows, and slots at or above cellN are never read.
        var cellN = AbsLegacyNode.ConsumeIntAttribute(taskNode, "cell_n") ?? 100;
        for (int i = 0; i < cellN; i++)
        {
            var rowTriple = new RegexValueTriple()
            {
                First = AbsLegacyNode.ConvertTablePositionSpecifier(
                    ConsumeRegexValueAttribute(taskNode, $"cell0_{i}") ?? new(),
                    "::"
                ),
                Second = AbsLegacyNode.ConvertTablePositionSpecifier(
                    ConsumeRegexValueAttribute(taskNode, $"cell1_{i}") ?? new(),
                    ":"
                ),
                Third = ConsumeRegexValueAttribute(taskNode, $"cell2_{i}") ?? new(),
            };

            // Emptiness is checked after conversion, so it reflects what
            // ConvertTablePositionSpecifier returned rather than the raw attribute.
            if (
                !rowTriple.First.IsEmpty()
                || !rowTriple.Second.IsEmpty()
                || !rowTriple.Third.IsEmpty()
            )
            {
                epfttcdm.TableCells.Add(rowTriple);
            }
        }

        return new EditParameterFromTableCellTaskVM(epfttcdm);
    }
}
