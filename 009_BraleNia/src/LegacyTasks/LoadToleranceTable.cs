/*
 * Maps a legacy loadToleranceTable element to a tolerance table load task. Its only setting, the
 * tolerance file path, comes from the file attribute and becomes an empty string when that
 * attribute is missing. No other attribute is read.
 */
using ModelProcessor.Tasks.LoadToleranceTableTask;
using BraleNia.Converter;
using System.Xml;
using Tasks=ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("loadToleranceTable")]
internal sealed class LoadToleranceTable : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// <task type="loadToleranceTable" file="C:\Users\Public\Desktop\Toleranztabelle.xlsx">
		return new LoadToleranceTableTaskVM(new LoadToleranceTableTaskDM() {
			ToleranceFile = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file")?? ""
		});
	}
}
