/*
 * Converts the setExplodeState task element into a set-explode-state task, taking the state name
 * pattern from statename and falling back to a RegexValue built from an empty string.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetExplodeStateTask;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setExplodeState")]
internal sealed class SetExplodeState : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        return new SetExplodeStateTaskVM(new SetExplodeStateTaskDM
        {
            Name = ConsumeRegexValueAttribute(taskNode, "statename") ?? new RegexValue("")
        });
    }
}
