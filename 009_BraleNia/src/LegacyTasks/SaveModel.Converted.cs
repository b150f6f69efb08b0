/*
 * Converts a legacy 'saveModel' task into a save-model task with one switch derived from the mode
 * attribute.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SaveModel;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'saveModel'
/// </summary>
[LegacyTask("saveModel")]
[UsedImplicitly]
internal sealed class SaveModel : AbsLegacyTask {
	protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// Only mode 2 sets OnlyIfNoErrorsOccurred, and 2 is also the value used when the attribute
		// is missing. For example, mode 1 gives false.
		int mode = ConsumeIntAttribute(taskNode, "mode") ?? 2;
		SaveModelTaskVM newTask = new SaveModelTaskVM(new SaveModelTaskDM {
			OnlyIfNoErrorsOccurred = mode == 2
		});
		return newTask;
	}
}
