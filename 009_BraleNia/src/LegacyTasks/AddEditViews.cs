/*
 * Converts a legacy edit-views XML element into an add-view task. Each named view attribute
 * (FRONT, BACK, LEFT, RIGHT, TOP, BOTTOM, THREED, FIXED) and the custom view name are copied as
 * strings, with an empty string when an attribute is missing.
 */
using BraleNia.Converter;
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.AddViewTask;

namespace BraleNia.LegacyTasks
{
	[LegacyTask("addEditViews")]
	internal sealed class AddEditViews : AbsLegacyTask
	{
		protected override AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
		{
			// The custom rotation angles stay strings and default to "0.0", so an absent axis
			// gives a zero-degree angle.
			AddViewTaskVM ret = new (new()
			{
				FrontView = ConsumeStringAttribute(taskNode, "FRONT") ?? "",
				BackView = ConsumeStringAttribute(taskNode, "BACK") ?? "",
				LeftView = ConsumeStringAttribute(taskNode, "LEFT") ?? "",
				RightView = ConsumeStringAttribute(taskNode, "RIGHT") ?? "",
				TopView = ConsumeStringAttribute(taskNode, "TOP") ?? "",
				BottomView = ConsumeStringAttribute(taskNode, "BOTTOM") ?? "",
				Standard = ConsumeStringAttribute(taskNode, "THREED") ?? "",
				CustomViewName =  ConsumeStringAttribute(taskNode, "cusname") ?? "",
				RotationAngleAroundXAxisInDegree = ConsumeStringAttribute(taskNode, "cusx") ?? "0.0",
				RotationAngleAroundYAxisInDegree = ConsumeStringAttribute(taskNode, "cusy") ?? "0.0",
				RotationAngleAroundZAxisInDegree = ConsumeStringAttribute(taskNode, "cusz") ?? "0.0",
				SheetMetalFlat = ConsumeStringAttribute(taskNode, "FIXED") ?? "",
			});
			// deleteOld and dropDownSel are consumed and discarded, and neither one affects the
			// returned task.
			ConsumeStringAttribute(taskNode, "deleteOld");
			ConsumeStringAttribute(taskNode, "dropDownSel");
			return ret;
		}
	}
}
