/*
 * Converts a legacy deleteModelProProgramLines XML element into a DeleteProProgramLinesTask view
 * model. The ENDIF flag and the block start and end patterns are copied, and the delline attribute
 * is split into single lines to delete.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteProProgramLinesTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteModelProProgramLines task to the new DeleteProProgramLinesTask.
/// </summary>
[LegacyTask("deleteModelProProgramLines")]
internal sealed class DeleteModelProProgramLines : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteProProgramLinesTaskDM dm = new()
        {
            // legacy: endif (auto search ENDIF)
            AutoFindEndIf = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "endif") ?? false,
            // legacy: startline/endline
            DeleteBlockBegin = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "startline") ?? new(),
            DeleteBlockEnd = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "endline") ?? new()
        };

        // legacy: delline = newline-separated plain text lines
        string lines = AbsLegacyNode.ConsumeStringAttribute(taskNode, "delline") ?? "";
        // Each piece between '\n' characters becomes one entry built from its raw text, so
        // "a\n\nb\n" yields the two entries a and b, since the empty pieces are dropped below.
        foreach (string line in lines.Split('\n'))
        {
            // Empty pieces come from doubled, leading or trailing newlines, and from a missing
            // attribute, which has already been turned into an empty string.
            if (line.Length > 0)
                dm.Lines.Add(new RegexValue(line));
        }

        return new DeleteProProgramLinesTaskVM(dm);
    }
}
