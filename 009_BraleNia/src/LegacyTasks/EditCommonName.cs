using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditCommonNameTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy editCommonName task to the new EditCommonNameTask.
/// </summary>
[LegacyTask("editCommonName")]
internal sealed class EditCommonName : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        // A missing value gives an empty new name, and missing flags give false.
        EditCommonNameTaskDM dm = new()
        {
            // legacy: value = new common name
            NewName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "value") ?? "",
            // legacy: alsoinPDM (also in PDM model)
            EnableForPdmModel = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "alsoinPDM") ?? false,
            // legacy: genAllInst (generate all instances)
            ProcessAllInstancesOfGeneric = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "genAllInst") ?? false
        };

        return new EditCommonNameTaskVM(dm);
    }
}
