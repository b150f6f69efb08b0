/*
 * Converts a legacy deleteXsec XML element into a DeleteCrossSectionTask view model, adding each
 * present name_0 to name_99 attribute to its name list in index order.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteCrossSectionTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteXsec task to the new DeleteCrossSectionTask.
/// </summary>
[LegacyTask("deleteXsec")]
internal sealed class DeleteXsec : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteCrossSectionTaskDM dm = new();

        // legacy: name_0..99
        for (int i = 0; i < 100; i++)
        {
            ModelProcessorControls.DataClasses.RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // Only indices 0 to 99 are read, so an attribute such as name_100 never reaches the
            // task, and absent indices are simply skipped.
            if (name is not null)
                dm.Names.Add(name);
        }
        return new DeleteCrossSectionTaskVM(dm);
    }
}
