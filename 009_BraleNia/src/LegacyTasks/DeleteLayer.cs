using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteLayerTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteLayer task to the new DeleteLayerTask.
/// </summary>
[LegacyTask("deleteLayer")]
internal sealed class DeleteLayer : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        // Missing delallempty converts to false and missing copyTo to an empty target value.
        DeleteLayerTaskDM dm = new()
        {
            // legacy: delallempty = delete all empty layers
            DeleteEmptyLayers = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "delallempty") ?? false,
            // legacy: copyTo = move features to this layer
            MoveFeaturesTo = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "copyTo") ?? new()
        };

        // legacy: name_0..199
        for (int i = 0; i < 200; i++)
        {
            // Missing indexes are skipped, so the names keep their legacy order without gaps.
            RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            if (name is not null)
                dm.Names.Add(name);
        }
        // Names past name_199 are never read.
        return new DeleteLayerTaskVM(dm);
    }
}
