/*
 * Converts a legacy groupLayer element into a layer grouping task: a list of layer name patterns
 * plus the target group name from copyTo, which is empty when missing.
 */
using ModelProcessor.Tasks.GroupLayersTask;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("groupLayer")]
internal sealed class GroupLayer : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		//<task type="groupLayer" CopyNotExisting="False" GroupProject="False" copyTo="123" cs_cb="0" cs_kind="">
		//<task type="groupLayer" CopyNotExisting="True" GroupProject="False" name_0="<0>" name_1="<1>" name_2="<3>" cs_cb="0">

		var result = new GroupLayersTaskDM();
		// Probes name_0 to name_199 in order and skips any index that is absent. For example,
		// name_0 and name_2 without name_1 give two names, in that order. Indexes from 200 up are
		// never read.
		for(int i = 0; i < 200; i++) {
			var x = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i.ToString());
			if(x is not null) {
				result.Names.Add(x);
			}
		}
		result.GroupName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "copyTo") ?? "";

		return new GroupLayersTaskVM(result);
	}
}
