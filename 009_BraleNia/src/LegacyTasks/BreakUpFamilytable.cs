/*
 * Converts a legacy breakUpFamilytable element into a split-up-family-table task. Only
 * delete_famtab is read: an explicit false keeps the family table, while an absent attribute
 * leaves deletion on.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("breakUpFamilytable")]
    internal sealed class BreakUpFamilytable : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            return new ModelProcessor.Tasks.SplitUpFamilyTableTask.SplitUpFamilyTableTaskVM(
                new ModelProcessor.Tasks.SplitUpFamilyTableTask.SplitUpFamilyTableTaskDM()
                {
                    // @delete_famtab — DeleteFamilyTable bool, default true if absent
                    DeleteFamilyTable = ConsumeBoolAttribute(taskNode, "delete_famtab") ?? true
                }
            );
        }
    }
}
