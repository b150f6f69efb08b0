/*
 * Converts a legacy explode-state XML element into an add-explode-state task named by its
 * statename attribute.
 */
using BraleNia.Converter;
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.AddExplodeStateTask;

namespace BraleNia.LegacyTasks
{
	[LegacyTask("addExplodeState")]
	internal sealed class AddExplodeState : AbsLegacyTask
	{
		protected override AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
		{
			// A missing statename gives an empty name rather than null.
			return new AddExplodeStateTaskVM(new()
			{
				Name = ConsumeStringAttribute(taskNode, "statename") ?? ""
			});
		}
	}
}
