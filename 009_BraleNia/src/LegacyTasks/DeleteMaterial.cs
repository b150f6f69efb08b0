/*
 * Converts a legacy deleteMaterial XML element into a DeleteMaterialTask view model. The two
 * boolean flags default to false when absent, and the material names come from name_N attributes
 * below the namec count.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteMaterialTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteMaterial task to the new DeleteMaterialTask.
/// </summary>
[LegacyTask("deleteMaterial")]
internal sealed class DeleteMaterial : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteMaterialTaskDM dm = new()
        {
            // legacy: forSkel (skeleton material)
            FromSkeleton = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "forSkel") ?? false,
            // legacy: deleteOnlyUnused (NotCurrent)
            NotCurrent = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "deleteOnlyUnused") ?? false
        };

        // legacy: namec count (default 100) with name_N values
        int materialCount = AbsLegacyNode.ConsumeIntAttribute(taskNode, "namec") ?? 100;
        // Without namec the loop checks indices 0 to 99. A value of namec="250" reads up to
        // name_249, while a zero or negative count adds no names.
        for (int i = 0; i < materialCount; i++)
        {
            ModelProcessorControls.DataClasses.RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // Absent indices are skipped, so the names keep their index order with no empty
            // placeholders.
            if (name is not null)
                dm.Names.Add(name);
        }
        return new DeleteMaterialTaskVM(dm);
    }
}
