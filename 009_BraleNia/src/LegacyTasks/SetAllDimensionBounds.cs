using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetAllDimensionBounds;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'setAllDimensionBounds'
/// </summary>
[LegacyTask("setAllDimensionBounds")]
[UsedImplicitly]
internal sealed class SetAllDimensionBounds:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		SetAllDimensionBoundsTaskDM result = new SetAllDimensionBoundsTaskDM();
		// Legacy codes 20, 21, 22 and 24 map to the bounds in order; missing, 23 and any unknown
		// code fall back to Nominal.
		switch (ConsumeIntAttribute(taskNode, "bound") ?? 20) {
			case 20:result.SetTo = SetAllDimensionBoundsTo.Nominal;break;
			case 21:result.SetTo = SetAllDimensionBoundsTo.Upper;break;
			case 22:result.SetTo = SetAllDimensionBoundsTo.Middle;break;
			case 24:result.SetTo = SetAllDimensionBoundsTo.Lower;break;
			default:result.SetTo = SetAllDimensionBoundsTo.Nominal;break;
		}
		
		return new SetAllDimensionBoundsTaskVM(result);
	}
}
