/*
 * Converts a legacy "deleteNote" XML task element into a delete-note task view model. ConvertTask
 * scans slot indices 0 through 199. Each slot with both an integer posx_i and posy_i attribute
 * becomes one row of four regex values: file name, sheet, position and note text. Slots missing
 * either coordinate are skipped, so gaps in the numbering are tolerated, and missing text
 * attributes become empty RegexValue instances. Only taskNode is used; the other parameters play
 * no part here.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteNoteTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("deleteNote")]
sealed class DeleteNote : AbsLegacyTask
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
        var ntVM = new DeleteNoteTaskDM();

        for (int i = 0; i < 200; i++)
        {
            int? posX = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"posx_{i}");
            int? posY = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"posy_{i}");

            // The coordinate pair is what admits a row: a slot with fn_i or notetext_i but no
            // position is dropped entirely.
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

                ntVM.Notes.Add(
                    new RegexValueQuadruple()
                    {
                        First = fnRegex,
                        Second = sheetRegex,
                        Third = new ModelProcessorControls.DataClasses.RegexValue($"{x}:{y}"),
                        Fourth = ntRegex,
                    }
                );
            }
        }

        return new DeleteNoteTaskVM(ntVM);
    }
}
