/*
 * Converts a legacy unlockAllInstances task into an unlock-all-family-table-instances task with
 * default settings. No attribute of the element is read, and the parent, task list, scope,
 * parameters and children converter are not used.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.UnlockAllFamilyTableInstances;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("unlockAllInstances")]
internal sealed class UnlockAllInstances: AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new UnlockAllFamilyTableInstancesTaskVM(new UnlockAllFamilyTableInstancesTaskDM());
}
