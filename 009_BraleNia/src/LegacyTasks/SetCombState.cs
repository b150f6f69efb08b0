/*
 * Converts the setCombState task element into a set-combined-state task, taking the name pattern
 * from statename and using an empty RegexValue when that attribute is missing.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetCombinedStateTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setCombState")]
internal sealed class SetCombState : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        return new SetCombinedStateTaskVM(new SetCombinedStateTaskDM
        {
            Name = ConsumeRegexValueAttribute(taskNode, "statename") ?? new()
        });
    }
}
