/*
 * Converts a legacy 'runModelCheck' task element into a start-modelcheck task that holds a
 * configuration file path and two switches.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.StartModelcheckTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;


/// <summary>
/// Converter for task of type 'runModelCheck'
/// </summary>
[LegacyTask("runModelCheck")]
[UsedImplicitly]
internal sealed class RunModelCheck:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// confpath gives the config file, or an empty string if missing. showUI and submodels map
		// to ShowReport and CheckSubmodels and are false when absent.
		StartModelcheckTaskDM result = new StartModelcheckTaskDM {
			ConfigFile = ConsumeStringAttribute(taskNode, "confpath")??"",
			ShowReport = ConsumeBoolAttribute(taskNode, "showUI") ?? false,
			CheckSubmodels = ConsumeBoolAttribute(taskNode, "submodels") ?? false
		};

		return new StartModelcheckTaskVM(result);
	}
}
