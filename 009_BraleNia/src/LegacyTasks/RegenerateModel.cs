/*
 * Converts a legacy regenerateModel element into a model regeneration task. The task carries a run
 * limit, a model tree refresh flag and a force flag.
 */
using ModelProcessor.Tasks.RegenerateModelTask;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("regenerateModel")]
internal sealed class RegenerateModel : AbsLegacyTask {
	/// <summary>
	/// A missing maxTimes gives 3 runs, while the sample element above shows 2. Both boolean flags
	/// default to false. Attributes such as applyToCurfile or name are not read in this method.
	/// </summary>
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// <task type="regenerateModel" forceActivTask="Off" applyToCurfile="True" invertResult="False" disableTask="False" name="Regenerate model" applyToAllModels="False" forceRegen="False" maxTimes="2" updateModelTree="False"/>
		return new RegenerateModelTaskVM(new RegenerateModelTaskDM() {
			MaxNumberOfRuns = AbsLegacyNode.ConsumeIntAttribute(taskNode, "maxTimes") ?? 3,
			RefreshModelTree = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "updateModelTree") ?? false,
			ForceRegeneration = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "forceRegen") ?? false,
		});
	}
}
