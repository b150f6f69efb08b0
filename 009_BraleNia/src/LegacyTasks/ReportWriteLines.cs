/*
 * Converts a legacy 'reportWriteLines' task element into a write-report task whose only setting,
 * the report name, comes from the reporter attribute.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.WriteReportTask;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'reportWriteLines'
/// </summary>
[LegacyTask("reportWriteLines")]
[UsedImplicitly]
internal sealed class ReportWriteLines:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// A missing reporter attribute yields an empty report name, not null.
		WriteReportTaskDM result = new WriteReportTaskDM {
			ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? "",
		};

		return new WriteReportTaskVM(result);
	}
}
