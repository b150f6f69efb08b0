using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RunMapkeyTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;


/// <summary>
/// Converter for task of type 'runMapkey'
/// </summary>
[LegacyTask("runMapkey")]
[UsedImplicitly]
internal sealed class RunMapkey:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		RunMapkeyFor runFor;
		// Legacy codes 0 to 4 map to the run targets by position; a missing or unknown code falls
		// back to OnlyOnce, the same as 0.
		switch (ConsumeIntAttribute(taskNode,"rfe")??0) {
			case 0:
				runFor = RunMapkeyFor.OnlyOnce;
				break;
			case 1:
				runFor = RunMapkeyFor.Sheet;
				break;
			case 2:
				runFor = RunMapkeyFor.Instance;
				break;
			case 3:
				runFor = RunMapkeyFor.View;
				break;
			case 4:
				runFor = RunMapkeyFor.Selection;
				break; 
			default:
				runFor=RunMapkeyFor.OnlyOnce;
				break;
		}
		
		
		// Mapkey lines are stored as "mapkey0" up to "mapkey{count-1}"; each ends with a newline,
		// so two lines give "a\nb\n".
		int count = ConsumeIntAttribute(taskNode, "mapkeyc") ?? 0;
		string mapkey = "";
		for (int i = 0; i < count; i++) {
			// A missing indexed attribute adds only the newline, because concatenating null gives
			// an empty string.
			mapkey += ConsumeStringAttribute(taskNode, "mapkey" + i) + '\n';
		}
		RunMapkeyTaskVM newTask = new RunMapkeyTaskVM(new RunMapkeyTaskDM { Mapkey = mapkey,RunFor=runFor });
		// Read only so the attribute counts as consumed; its value is dropped.
		ConsumeStringAttribute(taskNode, "mppmode");
		return newTask;
	}
}
