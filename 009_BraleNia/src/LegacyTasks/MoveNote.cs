/*
 * Converts a legacy "moveNote" element into a move-note task view model. Slots 0 to 199 are
 * scanned. Each slot with integer posx_i and posy_i becomes a five-value row of file name, sheet,
 * current position, note text and new position. Missing text attributes become empty RegexValue
 * instances, and a missing new coordinate defaults to 0. The row layout matches the delete-note
 * converter, with the target position appended as the fifth value.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.MoveNoteTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("moveNote")]
sealed class MoveNote : AbsLegacyTask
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
        var mtDM = new MoveNoteTaskDM();

        for (int i = 0; i < 200; i++)
        {
            int? posX = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"posx_{i}");
            int? posY = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"posy_{i}");

            // The old position gates the row: without both posx_i and posy_i, that slot's nposx_i
            // and nposy_i attributes are never read.
            if (posX is int x && posY is int y)
            {
                var fnRegex =
                    ConsumeRegexValueAttribute(taskNode, $"fn_{i}")
                    ?? new ModelProcessorControls.DataClasses.RegexValue();

                var sheetRegex =
                    ConsumeRegexValueAttribute(taskNode, $"sheet_{i}")
                    ?? new ModelProcessorControls.DataClasses.RegexValue();

                var ntRegex =
                    ConsumeRegexValueAttribute(taskNode, $"notetext_{i}")
                    ?? new ModelProcessorControls.DataClasses.RegexValue();

                // A missing target coordinate becomes 0 rather than dropping the row, so
                // nposx_2="30" alone gives the target "30:0".
                int nx = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"nposx_{i}") ?? 0;

                int ny = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"nposy_{i}") ?? 0;

                mtDM.Notes.Add(
                    new RegexValueQuintuple()
                    {
                        First = fnRegex,
                        Second = sheetRegex,
                        Third = new ModelProcessorControls.DataClasses.RegexValue($"{x}:{y}"),
                        Fourth = ntRegex,
                        Fifth = new ModelProcessorControls.DataClasses.RegexValue($"{nx}:{ny}"),
                    }
                );
            }
        }

        return new MoveNoteTaskVM(mtDM);
    }
}
