/*
 * Converts a legacy removeFromWorkspace element into a task that removes files from the workspace.
 * It uses the file attribute as a pattern value.
 */
using ModelProcessor.Tasks.RemoveFileFromWorkspaceTask;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;
using Tasks=ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("removeFromWorkspace")]
internal sealed class RemoveFromWorkspace : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// A missing file attribute becomes an empty RegexValue.
		return new RemoveFileFromWorkspaceTaskVM(new RemoveFileFromWorkspaceTaskDM() { File = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "file") ?? new("") });
	}
}
