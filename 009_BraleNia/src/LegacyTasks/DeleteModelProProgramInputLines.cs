/*
 * Converts a legacy deleteModelProProgramInputLines XML element into a DeleteProProgramLinesTask
 * view model whose Lines list holds each present name_N attribute, with N from 0 to 199.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteProProgramLinesTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteModelProProgramInputLines task to the new DeleteProProgramLinesTask.
/// </summary>
[LegacyTask("deleteModelProProgramInputLines")]
internal sealed class DeleteModelProProgramInputLines : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        // Only the line list is filled here, so the block begin, block end and ENDIF settings keep
        // their defaults, unlike the deleteModelProProgramLines conversion into the same task
        // type.
        DeleteProProgramLinesTaskDM dm = new();

        // legacy: name_0..199 (lines to delete)
        for (int i = 0; i < 200; i++)
        {
            RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            if (name is not null)
                dm.Lines.Add(name);
        }

        return new DeleteProProgramLinesTaskVM(dm);
    }
}
