/*
 * Converts a legacy checkinModel element into a check-in task. Its single setting, CheckInPath,
 * comes from the path attribute, and an absent path leaves it empty.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("checkinModel")]
    internal sealed class CheckinModel : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // No other attribute is read; the freshly built data model goes straight into the
            // returned view model.
            return new ModelProcessor.Tasks.CheckinModelTask.CheckinModelTaskVM(
                new ModelProcessor.Tasks.CheckinModelTask.CheckinModelTaskDM()
                {
                    CheckInPath = ConsumeStringAttribute(taskNode, "path") ?? ""
                }
            );
        }
    }
}
