/*
 * Converts a legacy removeModelFromWorkspace element into a workspace clearing task. It reads no
 * attributes, so the task always starts with default settings.
 */
using ModelProcessor.Tasks.ClearWorkspaceTask;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("removeModelFromWorkspace")]
internal sealed class RemoveModelFromWorkspace : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// Empty data model; nothing from the element carries over.
		return new ClearWorkspaceTaskVM(new ClearWorkspaceTaskDM());
	}
}
