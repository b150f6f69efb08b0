/*
 * Turns a legacy addNote XML element into an add-note task view model. Note height and note path
 * become strings, or empty when absent. Each indexed entry whose x and y both parse as integers
 * adds a triple of file-name pattern, sheet pattern and position to Notes.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddNoteTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("addNote")]
sealed class AddNote: AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        AddNoteTaskDM node = new()
        {
            TextHeight = ConsumeStringAttribute(taskNode, "noteheight")?? "",
            NoteFile = ConsumeStringAttribute(taskNode, "notepath")?? "",
        };
        // Indices 0 to 199 are each tried on their own, so gaps in the numbering are skipped and
        // higher indices are never read.
        for (int i = 0; i < 200; ++i) // yes, not beautiful but arguably more efficient.
        {
            int? posX = ConsumeIntAttribute(taskNode, $"posx_{i}");
            int? posY = ConsumeIntAttribute(taskNode, $"posy_{i}");
            if (posX is int px &&
                posY is int py)
            {
                RegexValue fn = ConsumeRegexValueAttribute(taskNode, $"fn_{i}") ?? new()
                {
                };
                RegexValue sheet = ConsumeRegexValueAttribute(taskNode, $"sheet_{i}") ?? new() {};
                // The position is stored as "x:y" text, e.g. posx_3=10 and posy_3=20 give "10:20".
                node.Notes.Add(new RegexValueTriple
                {
                    First = fn,
                    Second = sheet,
                    Third = new($"{px}:{py}"),
                });
            }
        }
        return new AddNoteTaskVM(node);
    }
}
