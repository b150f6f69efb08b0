/*
 * Converts the setCompDisplay task element into a set-style task, taking the style name from the
 * statename attribute and using an empty string when it is missing.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetStyleTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setCompDisplay")]
internal sealed class SetCompDisplay : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        return new SetStyleTaskVM(new SetStyleTaskDM()
        {
            StyleName = ConsumeStringAttribute(taskNode, "statename") ?? "",
        });
    }
}
