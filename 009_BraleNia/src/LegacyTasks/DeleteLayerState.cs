/*
 * Converts a legacy deleteLayerState XML element into a DeleteLayerStateTask view model, copying
 * any of the name_0 to name_199 attributes that are present into its list of layer state names, in
 * index order.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteLayerStateTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteLayerState task to the new DeleteLayerStateTask.
/// </summary>
[LegacyTask("deleteLayerState")]
internal sealed class DeleteLayerState : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteLayerStateTaskDM dm = new();

        // legacy: name_0..199 (layer state names)
        for (int i = 0; i < 200; i++)
        {
            ModelProcessorControls.DataClasses.RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // A missing index is skipped without stopping the scan, so name_0 and name_150 alone
            // give two entries.
            if (name is not null)
                dm.Names.Add(name);
        }
        return new DeleteLayerStateTaskVM(dm);
    }
}
