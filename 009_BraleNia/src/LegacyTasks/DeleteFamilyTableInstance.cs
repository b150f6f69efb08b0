/*
 * Turns a legacy deleteFamilyTableInstance XML element into a DeleteFamilyTableInstanceTask view
 * model whose instance list holds the name_N attributes found below the namec count.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteFamilyTableInstanceTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteFamilyTableInstance task to the new DeleteFamilyTableInstanceTask.
/// </summary>
[LegacyTask("deleteFamilyTableInstance")]
internal sealed class DeleteFamilyTableInstance : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteFamilyTableInstanceTaskDM dm = new();

        // legacy: namec = number of instance entries (default 100); each name_N is an instance name
        int instanceCount = AbsLegacyNode.ConsumeIntAttribute(taskNode, "namec") ?? 100;
        // The loop runs up to the namec count, so with namec="3" only name_0, name_1 and name_2
        // are read and a name_5 is ignored; with no namec it checks 0 to 99, and a zero or
        // negative count reads none.
        for (int i = 0; i < instanceCount; i++)
        {
            ModelProcessorControls.DataClasses.RegexValue? instanceName = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // Only absent attributes, for which the call returns null, are skipped, so gaps in the
            // numbering are allowed.
            if (instanceName is not null)
                dm.Instances.Add(instanceName);
        }
        return new DeleteFamilyTableInstanceTaskVM(dm);
    }
}
