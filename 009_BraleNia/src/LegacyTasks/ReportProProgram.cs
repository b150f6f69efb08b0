/*
 * Turns a legacy 'reportProProgram' task element into a program report task. It reads the reporter
 * name and three regex attributes (line filter, block start and block end) into a data model, then
 * wraps that model in its view model.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportProProgramTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'reportProProgram'
/// </summary>
[LegacyTask("reportProProgram")]
[UsedImplicitly]
internal sealed class ReportProProgram:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// An absent attribute falls back to an empty name or a default-constructed RegexValue, so
		// none of these four properties is left null.
		ReportProProgramTaskDM result = new ReportProProgramTaskDM {
			ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? "",
			MatchingLines = ConsumeRegexValueAttribute(taskNode, "linefilter") ?? new ModelProcessorControls.DataClasses.RegexValue(),
			BlockStart = ConsumeRegexValueAttribute(taskNode, "start") ?? new ModelProcessorControls.DataClasses.RegexValue(),
			BlockEnd = ConsumeRegexValueAttribute(taskNode, "end") ?? new ModelProcessorControls.DataClasses.RegexValue(),
		};

		return new ReportProProgramTaskVM(result);
	}
}
