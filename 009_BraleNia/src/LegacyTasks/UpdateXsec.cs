/*
 * Converts a legacy updateXsec task into an update-all-cross-sections task with default settings.
 * Neither the element's attributes nor the other conversion arguments are consulted.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.UpdateAllCrossSectionsTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("updateXsec")]
internal sealed class UpdateXsec: AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new UpdateAllCrossSectionsTaskVM(new UpdateAllCrossSectionsTaskDM());
}
