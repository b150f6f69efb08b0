/*
 * Maps a legacy "removeUnusedDrawingModels" element to its new task, and reads no attributes from
 * the element.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RemoveUnusedDrawingModelsTask;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

[LegacyTask("removeUnusedDrawingModels")]
internal sealed class RemoveUnusedDrawingModels : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		// Any attributes on the element are ignored, and the task starts from a
		// default-constructed data model.
		return new RemoveUnusedDrawingModelsTaskVM(new());
	}

}
