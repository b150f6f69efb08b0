/*
 * Converts a legacy 'runTrailfile' task element into a trail-file task whose single setting, the
 * trail file, comes from the tf attribute.
 */
using System;
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RunTrailFileTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'runTrailfile'
/// </summary>
[LegacyTask("runTrailfile")]
[UsedImplicitly]
internal sealed class RunTrailfile:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		// A missing tf attribute leaves TrailFile as an empty string.
		RunTrailFileTaskDM result = new RunTrailFileTaskDM {
			TrailFile = ConsumeStringAttribute(taskNode, "tf")??"",
		};

		return new RunTrailFileTaskVM(result);
	}
}
