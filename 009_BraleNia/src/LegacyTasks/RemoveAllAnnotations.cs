/*
 * Converts a legacy removeAllAnnotations element into an annotation removal task. The task has no
 * settings, because no attribute of the element is read.
 */
using ModelProcessor.Tasks.RemoveAllAnnotationsTask;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("removeAllAnnotations")]
internal sealed class RemoveAllAnnotations : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// Empty data model; nothing from the legacy element carries over.
		return new RemoveAllAnnotationsTaskVM(new RemoveAllAnnotationsTaskDM());
	}
}
