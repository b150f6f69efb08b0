/*
 * Converts a legacy deleteSimpRep XML element into a DeleteSimpRepTask view model by collecting
 * each present name_0 to name_199 attribute into its name list.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteSimpRepTask;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteSimpRep task to the new DeleteSimpRepTask.
/// </summary>
[LegacyTask("deleteSimpRep")]
internal sealed class DeleteSimpRep : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteSimpRepTaskDM dm = new();

        // legacy: name_0..199
        for (int i = 0; i < 200; i++)
        {
            RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // An absent index is skipped rather than ending the scan, so all 200 indices are
            // checked, and gaps such as name_0 and name_7 alone still give two names.
            if (name is not null)
                dm.Names.Add(name);
        }

        return new DeleteSimpRepTaskVM(dm);
    }
}
