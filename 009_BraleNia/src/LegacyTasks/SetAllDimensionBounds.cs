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
		// Legacy codes 20, 21, 22 and 24 map to display modes; missing, 23 and any unknown code
		// fall back to SHOW_3D.
		switch (ConsumeIntAttribute(taskNode, "bound") ?? 20) {
			case 20:result.SetTo = SetAllDimensionBoundsTo.SHOW_3D;break;
			case 21:result.SetTo = SetAllDimensionBoundsTo.SHOW_3D_DETAILED;break;
			case 22:result.SetTo = SetAllDimensionBoundsTo.SHOW_3D_TEXT;break;
			case 24:result.SetTo = SetAllDimensionBoundsTo.SHOW_3D_AXIS;break;
			default:result.SetTo = SetAllDimensionBoundsTo.SHOW_3D;break;
		}
		
		return new SetAllDimensionBoundsTaskVM(result);
	}
}
