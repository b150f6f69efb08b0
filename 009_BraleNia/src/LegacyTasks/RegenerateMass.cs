/*
 * Converts a legacy regenerateMass element into a mass computation task. The cs attribute names
 * the coordinate system and becomes an empty string when absent. No other attribute is read.
 */
using ModelProcessor.Tasks.ComputeMassTask;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("regenerateMass")]
internal sealed class RegenerateMass : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		return new ComputeMassTaskVM(new ComputeMassTaskDM() {
			CoordinateSystem = AbsLegacyNode.ConsumeStringAttribute(taskNode, "cs") ?? ""
		});
	}
}
