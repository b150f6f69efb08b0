/*
 * Converts a legacy 'setAccuracy' task into an accuracy task, choosing the absolute or relative
 * kind by which attribute holds a value.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetAccuracyTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'setAccuracy'
/// </summary>
[LegacyTask("setAccuracy")]
[UsedImplicitly]
internal sealed class SetAccuracy:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		SetAccuracyTaskDM result = new SetAccuracyTaskDM();
		
		string absolute = ConsumeStringAttribute(taskNode,"absolute")??"";
		string relative=ConsumeStringAttribute(taskNode,"relative")??"";
		// A non-empty absolute attribute wins even when relative is also set. Otherwise the kind
		// is Relative, with an empty value if relative is missing too. For example, absolute ""
		// and relative "0.001" give Relative with value "0.001".
		if (absolute.Length > 0) {
			result.AccuracyKind = ModelProcessor.CommonSource.Enums.AccuracyKind.Absolute;
			result.Value = absolute;
		} else {
			result.AccuracyKind = ModelProcessor.CommonSource.Enums.AccuracyKind.Relative;
			result.Value = relative;
		}
		
		return new SetAccuracyTaskVM(result);
	}
}
