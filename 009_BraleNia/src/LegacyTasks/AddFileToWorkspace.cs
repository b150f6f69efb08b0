/*
 * Converts a legacy add-file element into an add-file-to-workspace task. The file to add comes
 * from source and the primary model from primary, and each is an empty string when absent.
 */
using BraleNia.Converter;
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.AddFileToWorkspaceTask;

namespace BraleNia.LegacyTasks
{
	[LegacyTask("addFileToWorkspace")]
	internal sealed class AddFileToWorkspace : AbsLegacyTask
	{
		protected override AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
		{
			// Only these two attributes are consumed; no other attribute of the element is read.
			return new AddFileToWorkspaceTaskVM(new ()
			{
				FileToAdd = ConsumeStringAttribute(taskNode, "source") ?? "",
				PrimaryModel = ConsumeStringAttribute(taskNode, "primary") ?? ""
			});
		}
	}
}
