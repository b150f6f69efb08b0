/*
 * Maps a legacy 'reportRelations' task element onto a relations report task. It reads the reporter
 * name, four boolean flags and a line-filter regex from attributes into a data model, then wraps
 * that model in its view model.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportRelationsTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'reportRelations'
/// </summary>
[LegacyTask("reportRelations")]
[UsedImplicitly]
internal sealed class ReportRelations:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// A missing boolean becomes false and a missing reporter becomes an empty string. cf1
		// feeds the failure flag for relations, and cf2 feeds the one for post-regeneration
		// relations.
		ReportRelationsTaskDM result = new ReportRelationsTaskDM {
			ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? "",
			ReportRelations = ConsumeBoolAttribute(taskNode, "relations") ?? false,
			ReportPostRegenRelations = ConsumeBoolAttribute(taskNode, "postrelations") ?? false,
			FailureInRelations = ConsumeBoolAttribute(taskNode, "cf1") ?? false,
			FailureInPostRegenRelations = ConsumeBoolAttribute(taskNode, "cf2") ?? false,
			MatchingLines= ConsumeRegexValueAttribute(taskNode, "linefilter") ?? new ModelProcessorControls.DataClasses.RegexValue(),
		};

		return new ReportRelationsTaskVM(result);
	}
}
