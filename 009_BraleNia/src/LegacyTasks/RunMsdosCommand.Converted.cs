/*
 * Converts a legacy 'runMSDOScommand' task into a batch command task. When runBeforeB0 is set, it
 * stores a clone of the command's data model as the task list root's pre-open script and yields no
 * task node instead.
 */
using System;
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.StartMsdosCommandTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using NLog;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'runMSDOScommand'
/// </summary>
[LegacyTask("runMSDOScommand")]
[UsedImplicitly]
internal sealed class RunMsdosCommand:AbsLegacyTask {
	protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		string cmd = ConsumeStringAttribute(taskNode, "cmd")??"";
		string args = ConsumeStringAttribute(taskNode, "args")??"";
		bool runBeforeB0 = ConsumeBoolAttribute(taskNode, "runBeforeB0")??false;
		bool uncup = ConsumeBoolAttribute(taskNode, "uncup")??false;
		int waitafter = ConsumeIntAttribute(taskNode, "waitafter")??0;

		// The inline script passes all its arguments to call, so the command and its arguments run
		// as one call line.
		string script = "call %*";

		// With both cmd and args blank there is nothing to call, so the script is emptied.
		if (string.IsNullOrWhiteSpace(cmd) && string.IsNullOrWhiteSpace(args)) {
			script = "";
		}


		// Arguments joins cmd and args with a space and trims the result, so cmd "a.bat" with
		// empty args gives "a.bat". A missing waitafter gives WaitTime "0".
		StartMsdosCommandTaskDM commandModel = new StartMsdosCommandTaskDM
			{ InlineScript = script, Arguments = $"{cmd} {args}".Trim(),RunInBackground=uncup,WaitTime=$"{waitafter}" };
		StartMsdosCommandTaskVM result = new StartMsdosCommandTaskVM(commandModel);
		
		if (runBeforeB0) {
			// Returning null signals that this element produces no task node; its settings survive
			// only as the root's PreOpenScript.
			childrenConverter.Root.DataModel.PreOpenScript = result.DataModel.Clone();
			return null;
		}

		return result;
	}
}
