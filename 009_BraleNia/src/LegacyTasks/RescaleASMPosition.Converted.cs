/*
 * Converts a legacy 'rescaleASMPosition' task element into a feature-position rescale task by
 * copying the facmin and facmax attributes into its data model.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RescaleFeaturePositionsTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'rescaleASMPosition'
/// </summary>
[LegacyTask("rescaleASMPosition")]
[UsedImplicitly]
internal sealed class RescaleASMPosition:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// Both factors are copied as strings without any numeric parsing or check here; a missing
		// attribute gives an empty string.
		RescaleFeaturePositionsTaskDM result = new RescaleFeaturePositionsTaskDM {
			Facmin = ConsumeStringAttribute(taskNode, "facmin")??"",
			Facmax = ConsumeStringAttribute(taskNode, "facmax")??"",
		};

		return new RescaleFeaturePositionsTaskVM(result);
	}
}
