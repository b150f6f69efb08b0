/*
 * Converts a legacy 'runJavascript' task element into a JavaScript task, taking the script text
 * from the JS attribute and the name from userVariable.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RunJavaScriptTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'runJavascript'
/// </summary>
[LegacyTask("runJavascript")]
[UsedImplicitly]
internal sealed class RunJavascript:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// Either attribute, if missing, becomes an empty string; the script text is copied
		// unchanged.
		RunJavaScriptTaskDM result = new RunJavaScriptTaskDM {
			Script = ConsumeStringAttribute(taskNode, "JS")??"",
			Name=ConsumeStringAttribute(taskNode, "userVariable")??""
		};

		return new RunJavaScriptTaskVM(result);
	}

}
